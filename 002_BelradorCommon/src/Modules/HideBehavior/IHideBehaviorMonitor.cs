namespace Belrador.Common.Modules.HideBehavior
{
    /// <summary>
    /// Decides from published values whether an item is hidden.
    /// </summary>
    public interface IHideBehaviorMonitor
    {
        bool IsHidden { get; }

        /// <summary>
        /// Takes a value published under the key; true when IsHidden changed.
        /// </summary>
        bool Update(string key, object value);
    }
}
