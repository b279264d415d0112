using Belrador.Logging;
using Belrador.MVVM.Events;
using Belrador.MVVM.Models;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.Utils.Reflection;
using Prism.Events;
using System;
using System.Diagnostics;
using System.Reflection;

namespace Belrador.MVVM.ViewModels.Base
{
    /// <summary>
    /// Class used to create a thread-safe view model that binds to a local data model, but gets upated on a background thread through the specified event aggregator
    /// </summary>
    /// <typeparam name="TDataModel">Type of model to subscribe to</typeparam>
    /// <typeparam name="TEvent">Type of event aggregator event to subscribe to</typeparam>
    /// <typeparam name="TEventArgs">An Belrador <see cref="GenericChangedEventArgs{TVALUE}"/> that is used to update the model parameters</typeparam>
    /// <typeparam name="TValue">The value type of the parameters sent through <see cref="GenericChangedEventArgs{TVALUE}"/> from the event aggregator instance when its evented raised</typeparam>
    public abstract class DataModelSubscriber<TDataModel, TEvent, TEventArgs, TValue>
                            : SubViewModelBase<TEvent, TEventArgs> 
                                where TDataModel : class, IFileModel<TDataModel>, System.ComponentModel.INotifyPropertyChanged, new()
                                where TEvent : PubSubEvent<TEventArgs>, new()
                                where TEventArgs : GenericChangedEventArgs<TValue>, new()
    {
        #region Private Fields
        private const string ERROR_LOG_PATH = @"C:\ZennoNor\Data\ErrorLogs\DataModelSubscriberErrorLog.txt";
        private DataModelSubscriptionWrapper<TDataModel> _DataModelWrapper;
        private bool _Disposed;
        #endregion Private Fields

        #region Public Constructors
        /// <summary>
        /// Constructor to be called by derived classes to allow the MEF container to inject the event aggregator
        /// </summary>
        public DataModelSubscriber() : this(null, false)
        {
            // Runs after the chained constructors. Those constructors never subscribe to the
            // aggregator and pass null for it, so this instance receives no events until a derived
            // class subscribes.
            DataModel.SetDefaultValues();
        }

        /// <summary>
        /// Constructor to be called by derived classes to allow the MEF container to inject the event aggregator.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator instance that can be imported into the ViewModel</param>
        public DataModelSubscriber(IEventAggregator eventAggregator, bool isAutoSubscribe = true) 
            : this(eventAggregator, new TDataModel(), isAutoSubscribe)
        {

        }

        /// <summary>
        /// Constructor to be called by derived classes to allow the MEF container to inject the event aggregator.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator instance that can be imported into the ViewModel</param>
        public DataModelSubscriber(IEventAggregator eventAggregator, TDataModel initialModel, bool isAutoSubscribe = true) 
            : base(eventAggregator, false)
        {
            // The wrapper owns the model and its property lookup, and relays the model's
            // PropertyChanged events. The wrapper must exist before it is subscribed to.
            _DataModelWrapper = new DataModelSubscriptionWrapper<TDataModel>(initialModel);

            SubscribeToDataModelPropertyChanged();

            if (isAutoSubscribe)
                SubscribeToEventAggregator(ThreadOption.PublisherThread);
        }
        #endregion Public Constructors

        #region Protected Properties
        /// <summary>
        /// Property that returns a reference to the data model that is being managed by the subscriber.
        /// </summary>
        protected TDataModel DataModel
        {
            get
            {
                return _DataModelWrapper.DataModel;
            }
            private set
            {
                _DataModelWrapper.SetDataModel(value);
            }
        }
        #endregion Protected Properties


        #region Public Methods
        /// <summary>
        /// Creates a shallow clone of the underlying model (<see cref="DataModel"/>) of the <see cref="DataModelSubscriber{TDataModel, TEvent, TEventArgs, TValue}"/> instance
        /// </summary>
        /// <returns></returns>
        public virtual TDataModel ShallowCloneOfUnderLyingModel()
        {
            return DataModel.ShallowClone();
        }

        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Callback method used when the event aggregator is raised. 
        /// Returns if the <see cref="DataModel"/> property is null, otherwise sets the changed property value on it.
        /// </summary>
        /// <param name="e">An Belrador <see cref="GenericChangedEventArgs{TVALUE}"/> that is used to update the model parameters</param>
        protected override void OnChangeCallBack(TEventArgs e)
        {
            // The model is null once disposal has cleared the wrapper. The property getter reads
            // the wrapper, though, so an event arriving after Dispose fails here rather than
            // returning.
            if (DataModel == null)
                return;

            try
            {
                PropertyInfo propInfo;
                // Only names already held in the wrapper's lookup are applied. An unknown name is
                // logged and the event dropped; it does not reach the publisher.
                if (!_DataModelWrapper.DataModelPropertyInfoByName.ContainsKey(e.PropertyName))
                {
                    var type = DataModel.GetType();
                    throw new Exception($"The property name {e.PropertyName} does not exist in the property info dictionary of the data model {type.Name} of type {type.ToString()}");
                }

                propInfo = _DataModelWrapper.DataModelPropertyInfoByName[e.PropertyName];

                // ReflectionHelper.SetValue receives the value as sent; conversion to the property
                // type is left to it. Any failure is logged below, so a single bad event never
                // stops later ones.
                ReflectionHelper.SetValue(propInfo, DataModel, e.Value);
            }
            catch (Exception ex)
            {
                ExceptionLogger.WriteToFile($"OnChangeCallBack: Data Model Type is {typeof(TDataModel).Name}", ex, ERROR_LOG_PATH);
                System.Diagnostics.Trace.WriteLine(ex.Message);
                System.Diagnostics.Trace.WriteLine(ex.StackTrace);
            }
        }

        private void DataModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Re-raised under the same name so bindings on this view model see the model's
            // changes.
            RaisePropertyChanged(e.PropertyName);
        }
        #endregion Protected Methods

        #region Private Methods
        private void SubscribeToDataModelPropertyChanged()
        {
            if (_DataModelWrapper != null)
                _DataModelWrapper.PropertyChanged += DataModel_PropertyChanged;
        }

        private void UnsubscribeFromDataModelPropertyChanged()
        {
            if (_DataModelWrapper != null)
                _DataModelWrapper.PropertyChanged -= DataModel_PropertyChanged;
        }

        #endregion Private Methods

        #region Public Dispose and Destructor
        /// <summary>
        /// The wrapper is unsubscribed before it is disposed. The flag makes a repeated Dispose
        /// skip this work, but the base class is still called each time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribeFromDataModelPropertyChanged();
                    _DataModelWrapper.Dispose();
                }

                _DataModelWrapper = null;

                _Disposed = true;
            }

            base.Dispose(disposing);
        }
        #endregion Public Dispose and Destructor
    }
}
