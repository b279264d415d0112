/*
 * A Prism pub-sub event that carries a RealTimeCalibrationChangedEventArgs payload through the
 * event aggregator.
 */
using Prism.Events;

namespace BelraRa.Infrastructure.Events
{
    public class RealTimeCalibrationChangedEvent : PubSubEvent<RealTimeCalibrationChangedEventArgs> { }
}
