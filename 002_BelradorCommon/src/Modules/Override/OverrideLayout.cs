namespace Belrador.Common.Modules.Override
{
    /// <summary>
    /// Whether the override screen lays its items out by their layout location (Enable) or in one
    /// list (Disable).
    /// </summary>
    public enum OverrideLayout
    {
        Enable,
        Disable
    }
}
