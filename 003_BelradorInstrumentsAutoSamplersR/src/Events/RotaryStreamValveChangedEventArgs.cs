using Belrador.IMS.Enums;
using Belrador.MVVM.Events;
using System.Runtime.CompilerServices;

namespace Belrador.Instruments.AutoSamplers.Rotary.Events
{
    public class RotaryStreamValveChangedEventArgs : GenericChangedEventArgs<EightPortValvePositions>
    {
        public RotaryStreamValveChangedEventArgs() { }

        /// <summary>
        /// Carries the stream select valve's position; the property name defaults to the caller's
        /// member name.
        /// </summary>
        public RotaryStreamValveChangedEventArgs(EightPortValvePositions value, [CallerMemberName] string propertyName = null, object sender = null) : base(value, propertyName, sender) { }
    }
}
