/*
 * A bool payload whose constructor always passes the fixed property name "Is7200CTS" to the base.
 */
using Belrador.MVVM.Events;

namespace BelraRa.Infrastructure.Events
{
    public class Is7200CtsChangedEventArgs : GenericChangedEventArgs<bool>
    {
        public Is7200CtsChangedEventArgs() { }
        public Is7200CtsChangedEventArgs(bool value) : base(value, "Is7200CTS") { }
    }
}
