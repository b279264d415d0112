namespace Belrador.MVVM.Models.Base
{
    using Prism.Events;
    using Prism.Mvvm;

    /// <summary>
    /// A bindable model that publishes and subscribes through the event aggregator it is
    /// constructed with.
    /// </summary>
    public abstract class EventAggregatorBindableBase : BindableBase
    {
        #region Protected Constructors
        /// <summary>
        /// Creates the model with no event aggregator; one can be set later through
        /// <see cref="SetEventAggregator"/>.
        /// </summary>
        protected EventAggregatorBindableBase()
        {
        }

        /// <summary>
        /// Keeps the event aggregator; it may be null, in which case nothing is published or
        /// subscribed through it.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        protected EventAggregatorBindableBase(IEventAggregator eventAggregator)
        {
            SetEventAggregator(eventAggregator);
        }
        #endregion Protected Constructors

        #region Protected Properties
        /// <summary>
        /// Gets the event aggregator given to the constructor or to <see cref="SetEventAggregator"/>.
        /// </summary>
        protected IEventAggregator EventAggregator { get; private set; }
        #endregion Protected Properties

        #region Protected Methods
        /// <summary>
        /// Replaces the event aggregator; null drops it.
        /// </summary>
        protected void SetEventAggregator(IEventAggregator eventAggregator)
        {
            EventAggregator = eventAggregator;
        }
        #endregion Protected Methods
    }
}
