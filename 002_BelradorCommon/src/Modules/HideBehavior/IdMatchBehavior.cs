namespace Belrador.Common.Modules.HideBehavior
{
    /// <summary>
    /// Whether a match of the watched value hides the item (True) or shows it (False, the item is
    /// hidden while the value matches none of the monitor's values).
    /// </summary>
    public enum IdMatchBehavior
    {
        False,
        True
    }
}
