namespace Belrador.IMS.Enums
{
    /// <summary>
    /// Kind of IMS drive behind an <see cref="Belrador.IMS.Controllers.IMSController"/>.
    /// </summary>
    public enum InstrumentType
    {
        /// <summary>IMS MForce drive on a serial port.</summary>
        MForce
    }
}
