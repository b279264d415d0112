/*
 * A bool payload. When propertyName is omitted, CallerMemberName fills it with the calling
 * member's name before the arguments reach the base.
 */
using Belrador.MVVM.Events;
using System.Runtime.CompilerServices;

namespace BelraRa.Infrastructure.Events
{
    public class SequenceItemIsEditingChangedEventArgs : GenericChangedEventArgs<bool>
    {
        public SequenceItemIsEditingChangedEventArgs() { }
        public SequenceItemIsEditingChangedEventArgs(bool value, [CallerMemberName] string propertyName = null, object sender = null) : base(value, propertyName, sender) { }
    }
}
