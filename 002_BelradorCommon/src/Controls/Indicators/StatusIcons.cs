namespace Belrador.Common.Controls.Indicators
{
    /// <summary>
    /// Icon an indicator shows for a check. Waiting (0) is the default, so an indicator without
    /// a result shows as pending.
    /// </summary>
    public enum StatusIcons
    {
        Waiting,
        Passed,
        Failed,
        Warning
    }
}
