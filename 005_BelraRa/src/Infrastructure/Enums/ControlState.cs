namespace BelraRa.Infrastructure.Enums
{
    /// <summary>
    /// What a trap zone is doing while its band is held; the steps pass it as the zone's upper
    /// band offset.
    /// </summary>
    public enum ControlState
    {
        Heat,
        Cool,
        Other
    }
}
