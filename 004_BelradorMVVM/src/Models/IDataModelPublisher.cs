namespace Belrador.MVVM.Models
{
    using System.ComponentModel;

    using Prism.Events;

    /// <summary>
    /// Provides an interface to publish a data model to its subscribers via the Prism <see cref="IEventAggregator"/> for typed models.
    /// </summary>
    public interface IDataModelPublisher<TDataModel>
        where TDataModel : class, INotifyPropertyChanged
    {
        /// <summary>
        /// Permanently removes (until <see cref="EnableOnPropertyChangedRebroadcast"/> is called) the event subscription to the data model passed into <see cref="StartPublishing"/> for automatically rebroadcasting to the UI.
        /// </summary>
        void DisableOnPropertyChangedRebroadcast();

        /// <summary>
        /// Permanently adds (until <see cref="DisableOnPropertyChangedRebroadcast"/> is called) the event subscription to the data model passed into <see cref="StartPublishing"/> for automatically rebroadcasting to the UI.
        /// </summary>
        void EnableOnPropertyChangedRebroadcast();

        /// <summary>
        /// Re-Publishes all values to the UI.  Includes a check to not throw an exception if this has been called before the start of publishing.
        /// </summary>
        void RepublishAll();

        /// <summary>
        /// Registers a data model to publish events against.
        /// </summary>
        void StartPublishing(TDataModel dataModel);

        /// <summary>
        /// Unregisters a data model to no longer publish events against.
        /// </summary>
        void StopPublishing();

        /// <summary>
        /// Sets the event aggregator to publish events through.
        /// </summary>
        void SetEventAggregator(IEventAggregator eventAggregator);
    }
}
