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
    /// <typeparam name="TFilter">The type of the filter that can be set through Xaml</typeparam>
    public abstract class DataModelSubscriber<TDataModel, TEvent, TEventArgs, TValue, TFilter>
                            : SubViewModelBase<TEvent, TEventArgs>
                                where TDataModel : class, IFileModel<TDataModel>, System.ComponentModel.INotifyPropertyChanged, new()
                                where TEvent : PubSubEvent<TEventArgs>, new()
                                where TEventArgs : GenericChangedEventArgs<TValue, TFilter>, new()
    {
        #region Private Fields
        /// <summary>
        /// Same log file as the unfiltered subscriber, so entries from both variants end up
        /// together.
        /// </summary>
        private const string ERROR_LOG_PATH = @"C:\ZennoNor\Data\ErrorLogs\DataModelSubscriberErrorLog.txt";
        private DataModelSubscriptionWrapper<TDataModel> _DataModelWrapper;
        private bool _Disposed;
        #endregion Private Fields

        #region Public Constructors
        /// <summary>
        /// Constructor to be called by derived classes to allow the MEF container to inject the event aggregator
        /// </summary>
        public DataModelSubscriber() : this(null, default(TFilter), false)
        {
            // Filter here is default(TFilter), which is null for reference types; OnChangeCallBack
            // compares it with the null-safe object.Equals.
            DataModel.SetDefaultValues();
        }

        /// <summary>
        /// Constructor to be called by derived classes to allow the MEF container to inject the event aggregator.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator instance that can be imported into the ViewModel</param>
        public DataModelSubscriber(IEventAggregator eventAggregator, TFilter filter, bool isAutoSubscribe = true)
            :this(eventAggregator, filter, new TDataModel(), isAutoSubscribe)
        {
        }

        /// <summary>
        /// Constructor to be called by derived classes to allow the MEF container to inject the event aggregator.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator instance that can be imported into the ViewModel</param>
        public DataModelSubscriber(IEventAggregator eventAggregator,
                                    TFilter filter,
                                    TDataModel initialModel,
                                    bool isAutoSubscribe = true) : base(eventAggregator, false)
        {
            _DataModelWrapper = new DataModelSubscriptionWrapper<TDataModel>(initialModel);

            // Set once here; events pass the callback only when e.Filter equals this value, for
            // example filter 2 accepts events with Filter 2 and drops those with 1.
            this.Filter = filter;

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
        /// <summary>
        /// Property that returns a the value of the filter that is ued to check for events that take place that are going to be applied to the data model
        /// </summary>
        protected TFilter Filter { get; private set; }
        #endregion Protected Properties

        #region Public Methods
        /// <summary>
        /// Creates a shallow clone of the underlying model (<see cref="DataModel"/>) of the <see cref="DataModelSubscriber{TDataModel, TEvent, TEventArgs, TValue, TFilter}"/> instance
        /// </summary>
        /// <returns></returns>
        public TDataModel ShallowCloneOfUnderLyingModel()
        {
            return DataModel.ShallowClone();
        }

        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Callback method used when the event aggregator is raised. 
        /// Returns if the <see cref="DataModel"/> property is null or the filter does not match, otherwise sets the changed property value on it.
        /// </summary>
        /// <param name="e">An Belrador <see cref="GenericChangedEventArgs{TVALUE}"/> that is used to update the model parameters</param>
        protected override void OnChangeCallBack(TEventArgs e)
        {
            if (DataModel == null)
                return;

            // object.Equals is null-safe: a null filter matches only events whose filter is null.
            if (!object.Equals(this.Filter, e.Filter))
                return;

            try
            {
                PropertyInfo propInfo;

                // Names absent from the wrapper's lookup are rejected, logged, and the event is
                // dropped.
                if (!_DataModelWrapper.DataModelPropertyInfoByName.ContainsKey(e.PropertyName))
                {
                    var type = DataModel.GetType();
                    throw new Exception($"The property name {e.PropertyName} does not exist in the property info dictionary of the data model {type.Name} of type {type.ToString()}");
                }

                propInfo = _DataModelWrapper.DataModelPropertyInfoByName[e.PropertyName];

                // A conversion or setter failure is logged and swallowed so later events keep
                // flowing.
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
        /// Disposal order: detach the handler, dispose the wrapper, clear it, then always call the
        /// base class.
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
