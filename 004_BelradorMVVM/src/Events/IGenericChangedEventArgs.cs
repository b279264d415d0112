namespace Belrador.MVVM.Events
{
    /// <summary>
    /// Represents a property which has changed and the old and new values.
    /// </summary>
    /// <typeparam name="TValue">
    /// The type of the value that has changed.
    /// </typeparam>
    public interface IGenericChangedEventArgs<TValue> : IPropertyChangedEventArgs
    {
        /// <summary>
        /// Gets the sender
        /// </summary>
        object Sender { get; }

        /// <summary>
        /// Gets the value
        /// </summary>
        TValue Value { get; }
    }

    /// <summary>
    /// Represents a property which has changed and the old and new values.
    /// </summary>
    /// <typeparam name="TValue">
    /// The type of the value that has changed.
    /// </typeparam>
    /// <typeparam name="TFilter">
    /// The type of filter to use to determine which subscriptions to publish to.
    /// </typeparam>
    public interface IGenericChangedEventArgs<TValue, TFilter> : IPropertyChangedEventArgs
    {
        /// <summary>
        /// Gets the sender
        /// </summary>
        object Sender { get; }

        /// <summary>
        /// Gets the value
        /// </summary>
        TValue Value { get; }

        /// <summary>
        /// Gets the filter to use.
        /// </summary>
        TFilter Filter { get; }
    }
}
