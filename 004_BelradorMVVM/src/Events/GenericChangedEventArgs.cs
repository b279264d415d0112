namespace Belrador.MVVM.Events
{
    using System;

    /// <summary>
    /// Carries the new value of a property, the name of the property and the object that changed
    /// it through the event aggregator.
    /// </summary>
    /// <typeparam name="TValue">
    /// The type of the value that has changed.
    /// </typeparam>
    public class GenericChangedEventArgs<TValue> : EventArgs, IGenericChangedEventArgs<TValue>
    {
        /// <summary>
        /// Creates empty event args; a publisher fills them in before publishing.
        /// </summary>
        public GenericChangedEventArgs()
        {
        }

        /// <summary>
        /// Creates event args for a changed value.
        /// </summary>
        /// <param name="value">The new value.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="sender">The object that changed the value.</param>
        public GenericChangedEventArgs(TValue value, string propertyName = null, object sender = null)
        {
            Value = value;
            PropertyName = propertyName;
            Sender = sender;
        }

        /// <summary>
        /// Gets the name of the property that changed.
        /// </summary>
        public string PropertyName { get; internal set; }

        /// <summary>
        /// Gets the sender.
        /// </summary>
        public object Sender { get; internal set; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public TValue Value { get; internal set; }
    }

    /// <summary>
    /// Carries the new value of a property together with a filter, so that only the subscribers
    /// set to that filter apply it.
    /// </summary>
    /// <typeparam name="TValue">
    /// The type of the value that has changed.
    /// </typeparam>
    /// <typeparam name="TFilter">
    /// The type of filter to use to determine which subscriptions to publish to.
    /// </typeparam>
    public class GenericChangedEventArgs<TValue, TFilter> : GenericChangedEventArgs<TValue>, IGenericChangedEventArgs<TValue, TFilter>
    {
        /// <summary>
        /// Creates empty event args; a publisher fills them in before publishing.
        /// </summary>
        public GenericChangedEventArgs()
        {
        }

        /// <summary>
        /// Creates event args for a changed value meant for the subscribers of <paramref name="filter"/>.
        /// </summary>
        /// <param name="value">The new value.</param>
        /// <param name="filter">The filter of the subscribers the value is meant for.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="sender">The object that changed the value.</param>
        public GenericChangedEventArgs(TValue value, TFilter filter, string propertyName = null, object sender = null)
            : base(value, propertyName, sender)
        {
            Filter = filter;
        }

        /// <summary>
        /// Gets the filter to use.
        /// </summary>
        public TFilter Filter { get; internal set; }
    }
}
