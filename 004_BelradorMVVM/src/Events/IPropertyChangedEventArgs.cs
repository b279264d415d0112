namespace Belrador.MVVM.Events
{
    /// <summary>
    /// Represents a property which has changed.
    /// </summary>
    public interface IPropertyChangedEventArgs
    {
        /// <summary>
        /// Gets the property name that changed.
        /// </summary>
        string PropertyName { get; }
    }
}
