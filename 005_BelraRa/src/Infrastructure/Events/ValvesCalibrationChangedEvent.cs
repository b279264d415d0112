/*
 * A Prism pub-sub event that carries a ValvesCalibrationChangedEventArgs payload through the event
 * aggregator.
 */
using Prism.Events;

namespace BelraRa.Infrastructure.Events
{
    public class ValvesCalibrationChangedEvent : PubSubEvent<ValvesCalibrationChangedEventArgs> { }
}
