/*
 * Publishes changes to TemperaturesModel through Prism's event aggregator as
 * TemperaturesViewModelChangedEvent. Its constructor switches on the base class's rebroadcast of
 * property-changed notifications.
 */
using Belrador.Common.Data;
using BelraRa.Infrastructure;
using BelraRa.Infrastructure.Events;
using BelraRa.Modules.Temperatures.Models;
using Prism.Events;
using Belrador.MVVM.Models.Base;

namespace BelraRa.Modules.Temperatures.ViewModels
{
    public sealed class TemperaturesPub : DataModelPublisher<TemperaturesModel, TemperaturesViewModelChangedEvent, TemperaturesViewModelChangedEventArgs, object>
    {
        public TemperaturesPub(IEventAggregator eventAggregator) : base(eventAggregator)
        {
            EnableOnPropertyChangedRebroadcast();
        }
    }
}
