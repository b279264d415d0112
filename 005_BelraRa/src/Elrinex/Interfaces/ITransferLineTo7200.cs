/*
 * Declares a read-only TransferLineTo7200 reading, along with a settable setpoint, heater maximum,
 * gain and zero for that reading, in the same shape as the other zones.
 */
namespace Elrinex.Interfaces
{
    internal interface ITransferLineTo7200
    {
        #region Public Properties

        double TransferLineTo7200 { get; }

        double TransferLineTo7200Setpoint { get; set; }

        byte TransferLineTo7200HeaterMax { get; set; }

        int TransferLineTo7200Gain { get; set; }

        int TransferLineTo7200Zero { get; set; }

        #endregion Public Properties
    }
}
