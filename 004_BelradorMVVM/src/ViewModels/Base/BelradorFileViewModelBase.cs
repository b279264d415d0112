using System;
using System.ComponentModel;
using Belrador.MVVM.Models;
using Prism.Events;

namespace Belrador.MVVM.ViewModels.Base
{
    /// <summary>
    /// Class used to create a view model that is setup with a provided data model publisher.
    /// </summary>
    /// <typeparam name="TModel">Type of the underlying data model.</typeparam>
    /// <typeparam name="TPublisher">
    /// Type of the publisher used to publish the underlying data model.
    /// <para/>Allows communication to other services without direct dependency.
    /// </typeparam>
    public abstract class BelradorFileViewModelBase<TModel, TPublisher> : BelradorFileViewModelBase<TModel>
        where TModel: class, INotifyPropertyChanged, new()
        where TPublisher: IDataModelPublisher<TModel>, INotifyPropertyChanged, IDisposable, new()
    {
        #region Private Fields
        /// <summary>
        /// Created for each instance by its parameterless constructor; no event aggregator is set
        /// on it until SetPublisherEventAggregator runs.
        /// </summary>
        private TPublisher _Publisher = new TPublisher();
        private bool _Disposed;
        #endregion Private Fields

        #region Public Constructors
        public BelradorFileViewModelBase() : base()
        {
            // Subscribed in the constructor so every published change marks the file as needing a
            // save.
            SubscribeToPublisherPropertyChanged();
        }

        public BelradorFileViewModelBase(IEventAggregator eventAggregator) : this()
        {
            // Runs after the parameterless constructor, so the publisher already exists and is
            // subscribed.
            SetPublisherEventAggregator(eventAggregator);
        }
        #endregion Public Constructors

        #region Public Methods
        /// <summary>
        /// Starts publishing the property changes of the underlying data model.
        /// </summary>
        /// <param name="dataModel">The data model to have it's property chagnes published.</param>
        /// <remarks>
        /// <para>This method is typically called in the <see cref="SetModel(TModel)"/> method.</para>
        /// </remarks>
        public void StartPublishing(TModel dataModel)
        {
            _Publisher.StartPublishing(dataModel);
        }
        /// <summary>
        /// Stops publishing the property changes of the underlying data model.
        /// </summary>
        public void StopPublishing()
        {
            _Publisher.StopPublishing();
        }
        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Will disable the rebroadcasting of property changes the underlying data model.  
        /// <para/> This is useful if saving out a file, but the property information has not changed.
        /// </summary>
        protected void DisableOnPropertyChangedRebroadcast()
        {
            _Publisher.DisableOnPropertyChangedRebroadcast();
        }
        /// <summary>
        /// Will enable the rebroadcasting of property changes the underlying data model.  
        /// <para/> This is disabled by default.
        /// </summary>
        protected void EnableOnPropertyChangedRebroadcast()
        {
            _Publisher.EnableOnPropertyChangedRebroadcast();
        }

        /// <summary>
        /// Craetes a new update based upon the underlying data model and publishes it.
        /// </summary>
        protected void RepublishAll()
        {
            _Publisher.RepublishAll();
        }

        /// <summary>
        /// Called when the model is set allowing for override.
        /// <para/> Will call the <see cref="StopPublishing"/> method, then call the base implementation to setup, then lastly call the <see cref="StartPublishing(TModel)"/> method with the <paramref name="model"/> to be published.
        /// </summary>
        /// <param name="model">The data model to be published.</param>
        protected override void SetModel(TModel model)
        {
            // Stopping first ensures the old model's changes stop being published before base
            // setup runs, and publishing restarts only for the new model.
            StopPublishing();
            base.SetModel(model);
            StartPublishing(model);
        }

        /// <summary>
        /// Allows the event aggregator to be injected into the publisher. <see cref="IEventAggregator"/>
        /// </summary>
        /// <param name="eventAggregator">The Event Aggregator.</param>
        /// <remarks>
        /// <para>This method is only required to be called if the default constructor is used.</para>
        /// </remarks>
        protected void SetPublisherEventAggregator(IEventAggregator eventAggregator)
        {
            _Publisher.SetEventAggregator(eventAggregator);
        }
        #endregion Protected Methods

        #region Private Methods
        private void Publisher_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any change the publisher relays marks the file dirty and clears the saved time
            // before bindings are told of the property.
            RequireSave = true;
            ResetFileSavedAt();
            RaisePropertyChanged(e.PropertyName);
        }

        private void SubscribeToPublisherPropertyChanged()
        {
            _Publisher.PropertyChanged += Publisher_PropertyChanged;
        }

        private void UnsubscribeFromPublisherPropertyChanged()
        {
            if (_Publisher != null)
                _Publisher.PropertyChanged -= Publisher_PropertyChanged;
        }
        #endregion Protected Methods

        #region Public Dispose and Destructor

        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    // The handler is detached before the publisher is disposed, so its disposal
                    // raises no change that marks the file dirty.
                    UnsubscribeFromPublisherPropertyChanged();

                    if (_Publisher != null)
                        _Publisher.Dispose();
                }

                _Disposed = true;
            }

            // Base disposal always runs, even on a repeat call, so the base must cope with being
            // disposed more than once.
            base.Dispose(disposing);
        }
        #endregion Public Dispose and Destructor
    }
}
