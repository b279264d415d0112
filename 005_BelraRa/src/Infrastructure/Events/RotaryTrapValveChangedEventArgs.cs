/*
 * Carries a TrapValvePositions value. When propertyName is omitted, CallerMemberName fills it with
 * the calling member's name, and the value, name and sender are handed to the base.
 */
using Belrador.MVVM.Events;
using BelraRa.Infrastructure.Enums;
using System.Runtime.CompilerServices;

namespace BelraRa.Infrastructure.Events
{
    public class RotaryTrapValveChangedEventArgs : GenericChangedEventArgs<TrapValvePositions>
    {
        public RotaryTrapValveChangedEventArgs() { }
        public RotaryTrapValveChangedEventArgs(TrapValvePositions value, [CallerMemberName] string propertyName = null, object sender = null) : base(value, propertyName, sender) { }
    }
}
