/*
 * Checks that the aggregated busy view model follows only the processes named in its list. It
 * stays busy while any of them is busy, and it learns this only from IsBusyChangedEvent published
 * on the shared aggregator.
 */
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.ApplicationStatus.ViewModels;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.CommonModules
{
    public class IsBusyTests
    {
        [Fact]
        public void TheAggregateIsBusyWhileAnyListedProcessIsBusy()
        {
            var eventAggregator = new EventAggregator();
            var busy = new AggregatedIsBusyViewModel(eventAggregator, new[] { "SequenceProcess", "BakeOutProcess" }, null, false);
            IsBusyChangedEvent isBusyChanged = eventAggregator.GetEvent<IsBusyChangedEvent>();

            isBusyChanged.Publish(new IsBusyChangedEventArgs(true, "DiagnosticsProcess", "Default", null));
            // DiagnosticsProcess is not listed, so its busy event is ignored.
            Assert.False(busy.IsBusy);

            isBusyChanged.Publish(new IsBusyChangedEventArgs(true, "SequenceProcess", "Default", null));
            isBusyChanged.Publish(new IsBusyChangedEventArgs(true, "BakeOutProcess", "Default", null));
            isBusyChanged.Publish(new IsBusyChangedEventArgs(false, "SequenceProcess", "Default", null));
            // SequenceProcess has finished but BakeOutProcess is still busy, so the aggregate
            // stays busy.
            Assert.True(busy.IsBusy);

            isBusyChanged.Publish(new IsBusyChangedEventArgs(false, "BakeOutProcess", "Default", null));
            // With both listed processes idle, the aggregate becomes idle.
            Assert.False(busy.IsBusy);
        }
    }
}
