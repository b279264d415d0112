/*
 * Starts the sequence process from ProcessMap on a fresh Core for each test. The first row of
 * SequenceViewModel's collection is queued with a setting that the sequence's checks refuse, and
 * the test asserts the row's error and status once Start returns. Each test builds its own core so
 * its InletOneValue change or busy-event subscription applies only there. The instrument is shut
 * down in finally, even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.Sequence.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.CoolDown.Process;
using BelraRa.Modules.Sequence.Process;
using BelraRa.Properties;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Processes
{
    /// <summary>
    /// The sequence process as ProcessMap holds it, on the core over the device stand-ins: it
    /// checks each queued row before it hands the row to its run (CTS, C2, C117, MIL).
    /// </summary>
    [Collection("Program folders")]
    public sealed class SequenceProcessTests : IDisposable
    {
        private readonly EventAggregator _EventAggregator = new EventAggregator();

        public SequenceProcessTests()
        {
            // Settings.Default is shared by the collection's tests, so Dispose clears the flag
            // again.
            Settings.Default.IsTestMode = true;
        }

        public void Dispose()
        {
            Settings.Default.IsTestMode = false;
        }

        [Fact]
        public async Task A_row_on_an_inlet_whose_sampler_has_no_position_is_refused_with_its_error_and_the_sequence_ends_cancelled()
        {
            // The change callback sets inlet one to E7016D before the core is used, and the
            // refused row runs on that inlet.
            var core = InstrumentOnStandIns.CreateCore(_EventAggregator, change: c => c.InletOneValue = InletTypes.E7016D);
            try
            {
                var item = core.SequenceViewModel.Collection.First();
                item.MethodName = "Default.CTS";
                item.Inlet = InletPositionTypes.One;
                item.SampleVolume = 100;
                // The empty position is what the check refuses with error P-1001.
                item.Position = string.Empty;
                item.Status = SequenceStatus.Queued;

                var process = core.ProcessMap.GetProcess<SequenceProcess>(ProcessType.Sequence);
                // Start returns only when the sequence ends, and the 30 s limit turns a hang into
                // a TimeoutException.
                await Task.Run(() => process.Start(null)).WaitAsync(TimeSpan.FromSeconds(30));

                Assert.Equal("Error P-1001: Position not selected", item.Error);
                Assert.Equal(SequenceStatus.Cancelled, item.Status);
                // No run is left in progress after the refusal.
                Assert.False(core.SequenceViewModel.IsRunInProgress);
            }
            finally
            {
                InstrumentOnStandIns.InstrumentOf(core).ShutDown();
            }
        }

        [Fact]
        public async Task A_row_without_a_method_name_is_refused_and_the_sequence_ends_cancelled_with_the_cool_down()
        {
            var started = new List<string>();
            // Subscribed before the core exists, so every busy event from the start is recorded.
            // The lock guards the list between the thread that publishes and the test's polling.
            _EventAggregator.GetEvent<IsBusyChangedEvent>().Subscribe(e => { lock (started) if (e.Value) started.Add(e.Filter); }, true);
            var core = InstrumentOnStandIns.CreateCore(_EventAggregator);
            try
            {
                var item = core.SequenceViewModel.Collection.First();
                item.MethodName = string.Empty;
                item.Status = SequenceStatus.Queued;

                var process = core.ProcessMap.GetProcess<SequenceProcess>(ProcessType.Sequence);
                await Task.Run(() => process.Start(null)).WaitAsync(TimeSpan.FromSeconds(30));

                Assert.Equal(SequenceStatus.Cancelled, item.Status);
                // The cool down's busy event is polled for up to 10 s rather than checked at once.
                // nameof(CoolDownProcess) is compared with the event's filter.
                Assert.True(SpinWait.SpinUntil(() => { lock (started) return started.Contains(nameof(CoolDownProcess)); }, 10000));
            }
            finally
            {
                InstrumentOnStandIns.InstrumentOf(core).ShutDown();
            }
        }
    }
}
