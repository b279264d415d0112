using Belrador.MVVM.Events;
using System.Runtime.CompilerServices;

namespace Belrador.Instruments.AutoSamplers.Rotary.Events
{
    /// <summary>
    /// The port a rotary autosampler's valve stands at, for the subscribers of its board number.
    /// </summary>
    public class RotaryPositionChangedEventArgs : GenericChangedEventArgs<int, byte>
    {
        public RotaryPositionChangedEventArgs() { }

        public RotaryPositionChangedEventArgs(int position, byte boardNumber, [CallerMemberName] string propertyName = null, object sender = null)
            : base(position, boardNumber, propertyName, sender) { }
    }
}
