/*
 * Payload for ConfigViewModelChangedEvent. When propertyName is omitted, CallerMemberName fills it
 * with the caller's member name, and all three arguments go to the base.
 */
using Belrador.MVVM.Events;
using System.Runtime.CompilerServices;

namespace BelraRa.Infrastructure.Events
{
    public class ConfigViewModelChangedEventArgs : GenericChangedEventArgs<object>
    {
        public ConfigViewModelChangedEventArgs() { }
        public ConfigViewModelChangedEventArgs(object value, [CallerMemberName] string propertyName = null, object sender = null) : base(value, propertyName, sender) { }
    }
}
