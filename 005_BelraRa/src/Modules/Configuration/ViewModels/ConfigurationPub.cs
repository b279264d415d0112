/*
 * Publishing side for the configuration data model, built on a generic publisher typed with
 * ConfigurationModel and ConfigViewModelChangedEvent and tied to the injected Prism event
 * aggregator.
 */
using Belrador.MVVM.Models.Base;
using BelraRa.Infrastructure.Events;
using BelraRa.Modules.Configuration.Models;
using Prism.Events;

namespace BelraRa.Modules.Configuration.ViewModels
{
    public sealed class ConfigurationPub : DataModelPublisher<ConfigurationModel, ConfigViewModelChangedEvent, ConfigViewModelChangedEventArgs, object>
    {
        #region Constructors (1) 

        public ConfigurationPub(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            // Switched on in the constructor, so it holds for the publisher's whole lifetime.
            EnableOnPropertyChangedRebroadcast();
        }

        #endregion Constructors 
    }
}
