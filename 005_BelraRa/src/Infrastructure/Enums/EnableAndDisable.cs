namespace BelraRa.Infrastructure.Enums
{
    /// <summary>
    /// Off or on; the steps pass it as the zone's lower band offset.
    /// </summary>
    public enum EnableAndDisable
    {
        Off,
        On
    }
}
