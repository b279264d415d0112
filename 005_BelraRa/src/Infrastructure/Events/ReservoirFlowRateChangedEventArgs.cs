/*
 * A double payload. propertyName has no CallerMemberName, so it stays null unless the caller of
 * the internal constructor passes it.
 */
using Belrador.MVVM.Events;

namespace BelraRa.Infrastructure.Events
{
    internal class ReservoirFlowRateChangedEventArgs : GenericChangedEventArgs<double>
    {
        public ReservoirFlowRateChangedEventArgs() { }
        internal ReservoirFlowRateChangedEventArgs(double value, string propertyName = null, object sender = null) : base(value, propertyName, sender) { }
    }
}
