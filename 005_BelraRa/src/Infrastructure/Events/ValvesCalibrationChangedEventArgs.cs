/*
 * Payload for ValvesCalibrationChangedEvent. When propertyName is omitted, CallerMemberName fills
 * it with the calling member's name before the arguments reach the base.
 */
using Belrador.MVVM.Events;
using System.Runtime.CompilerServices;

namespace BelraRa.Infrastructure.Events
{
    public class ValvesCalibrationChangedEventArgs : GenericChangedEventArgs<object>
    {
        public ValvesCalibrationChangedEventArgs() { }
        public ValvesCalibrationChangedEventArgs(object value, [CallerMemberName] string propertyName = null, object sender = null) : base(value, propertyName, sender) { }
    }
}
