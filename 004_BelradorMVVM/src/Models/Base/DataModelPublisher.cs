namespace Belrador.MVVM.Models.Base
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;

    using Attributes;

    using Events;

    using Prism.Events;

    /// <summary>
    /// Publishes the property changes of a data model through the event aggregator as
    /// <typeparamref name="TEventArgs"/> of <typeparamref name="TEvent"/>, so that subscribers keep
    /// their own copy of the model up to date. Properties marked <see cref="PublishIgnoreAttribute"/>
    /// are not published.
    /// </summary>
    /// <typeparam name="TDataModel">Type of the data model to publish.</typeparam>
    /// <typeparam name="TEvent">Type of event aggregator event to publish.</typeparam>
    /// <typeparam name="TEventArgs">The event args that carry each changed value.</typeparam>
    /// <typeparam name="TValue">The type of the values carried.</typeparam>
    public abstract class DataModelPublisher<TDataModel, TEvent, TEventArgs, TValue>
        : IDataModelPublisher<TDataModel>, INotifyPropertyChanged, IDisposable
        where TDataModel : class, INotifyPropertyChanged, new()
        where TEvent : PubSubEvent<TEventArgs>, new()
        where TEventArgs : GenericChangedEventArgs<TValue>, new()
    {
        #region Private Fields
        private readonly IReadOnlyDictionary<string, PropertyInfo> _PublishedPropertyInfoByName;
        private IEventAggregator _EventAggregator;
        private bool _IsRebroadcastEnabled;
        private bool _IsSubscribedToDataModel;
        private bool _Disposed;
        #endregion Private Fields

        #region Protected Constructors
        /// <summary>
        /// Creates a publisher with no event aggregator (see <see cref="SetEventAggregator"/>) for a new model.
        /// </summary>
        protected DataModelPublisher() : this(null)
        {
        }

        /// <summary>
        /// Creates a publisher for a new model.
        /// </summary>
        protected DataModelPublisher(IEventAggregator eventAggregator) : this(eventAggregator, new TDataModel())
        {
        }

        /// <summary>
        /// Creates a publisher for <paramref name="dataModel"/>.
        /// </summary>
        protected DataModelPublisher(IEventAggregator eventAggregator, TDataModel dataModel)
        {
            _PublishedPropertyInfoByName = typeof(TDataModel)
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && !p.IsDefined(typeof(PublishIgnoreAttribute), true))
                .ToDictionary(p => p.Name);

            _EventAggregator = eventAggregator;
            StartPublishing(dataModel);
        }
        #endregion Protected Constructors

        #region Public Events
        /// <summary>
        /// Raised for each property change of the model that is rebroadcast.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion Public Events

        #region Protected Properties
        /// <summary>
        /// Gets the data model that is published.
        /// </summary>
        protected TDataModel DataModel { get; private set; }
        #endregion Protected Properties

        #region Public Methods
        public void DisableOnPropertyChangedRebroadcast()
        {
            _IsRebroadcastEnabled = false;
            UnsubscribeFromDataModel();
        }

        public void EnableOnPropertyChangedRebroadcast()
        {
            _IsRebroadcastEnabled = true;
            SubscribeToDataModel();
        }

        public void RepublishAll()
        {
            if (DataModel == null)
                return;

            foreach (string propertyName in _PublishedPropertyInfoByName.Keys)
                Publish(propertyName);
        }

        public void SetEventAggregator(IEventAggregator eventAggregator)
        {
            _EventAggregator = eventAggregator;
        }

        public void StartPublishing(TDataModel dataModel)
        {
            StopPublishing();
            DataModel = dataModel;

            if (_IsRebroadcastEnabled)
                SubscribeToDataModel();
        }

        public void StopPublishing()
        {
            UnsubscribeFromDataModel();
            DataModel = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion Public Methods

        #region Protected Methods
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed)
                return;

            if (disposing)
                StopPublishing();

            _Disposed = true;
        }
        #endregion Protected Methods

        #region Private Methods
        private void DataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Publish(e.PropertyName);
            PropertyChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Publishes the current value of the named property, unless it is not published.
        /// </summary>
        private void Publish(string propertyName)
        {
            if (_EventAggregator == null || propertyName == null || !_PublishedPropertyInfoByName.TryGetValue(propertyName, out PropertyInfo propertyInfo))
                return;

            var e = new TEventArgs
            {
                Value = (TValue)propertyInfo.GetValue(DataModel),
                PropertyName = propertyName,
                Sender = this
            };

            _EventAggregator.GetEvent<TEvent>().Publish(e);
        }

        private void SubscribeToDataModel()
        {
            if (DataModel == null || _IsSubscribedToDataModel)
                return;

            DataModel.PropertyChanged += DataModel_PropertyChanged;
            _IsSubscribedToDataModel = true;
        }

        private void UnsubscribeFromDataModel()
        {
            if (DataModel == null || !_IsSubscribedToDataModel)
                return;

            DataModel.PropertyChanged -= DataModel_PropertyChanged;
            _IsSubscribedToDataModel = false;
        }
        #endregion Private Methods
    }
}
