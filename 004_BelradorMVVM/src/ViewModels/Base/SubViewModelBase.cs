namespace Belrador.MVVM.ViewModels.Base
{
    using System;

    using Prism.Events;

    /// <summary>
    /// A view model that is updated by one event of the event aggregator: each published
    /// <typeparamref name="TEventArgs"/> is handed to <see cref="OnChangeCallBack"/>.
    /// </summary>
    /// <typeparam name="TEvent">Type of event aggregator event to subscribe to.</typeparam>
    /// <typeparam name="TEventArgs">Type of the payload of the event.</typeparam>
    public abstract class SubViewModelBase<TEvent, TEventArgs> : BelradorViewModelBase, IDisposable
        where TEvent : PubSubEvent<TEventArgs>, new()
    {
        #region Private Fields
        private SubscriptionToken _SubscriptionToken;
        private bool _Disposed;
        #endregion Private Fields

        #region Protected Constructors
        /// <summary>
        /// Creates the view model and, when <paramref name="isAutoSubscribe"/> is set, subscribes it
        /// to <typeparamref name="TEvent"/> on the publisher's thread.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator; with null nothing is subscribed.</param>
        /// <param name="isAutoSubscribe">Whether to subscribe here rather than in the derived class.</param>
        protected SubViewModelBase(IEventAggregator eventAggregator, bool isAutoSubscribe) : base(eventAggregator)
        {
            if (isAutoSubscribe)
                SubscribeToEventAggregator(ThreadOption.PublisherThread);
        }
        #endregion Protected Constructors

        #region Public Methods
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Called with the payload each time <typeparamref name="TEvent"/> is published.
        /// </summary>
        /// <param name="e">The payload of the event.</param>
        protected abstract void OnChangeCallBack(TEventArgs e);

        /// <summary>
        /// Subscribes <see cref="OnChangeCallBack"/> to <typeparamref name="TEvent"/>, once; does
        /// nothing without an event aggregator.
        /// </summary>
        /// <param name="threadOption">The thread the call-back runs on.</param>
        protected void SubscribeToEventAggregator(ThreadOption threadOption)
        {
            if (EventAggregator == null || _SubscriptionToken != null)
                return;

            _SubscriptionToken = EventAggregator.GetEvent<TEvent>().Subscribe(OnChangeCallBack, threadOption);
        }

        /// <summary>
        /// Removes the subscription made by <see cref="SubscribeToEventAggregator"/>.
        /// </summary>
        protected void UnsubscribeFromEventAggregator()
        {
            if (EventAggregator == null || _SubscriptionToken == null)
                return;

            EventAggregator.GetEvent<TEvent>().Unsubscribe(_SubscriptionToken);
            _SubscriptionToken = null;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed)
                return;

            if (disposing)
                UnsubscribeFromEventAggregator();

            _Disposed = true;
        }
        #endregion Protected Methods
    }
}
