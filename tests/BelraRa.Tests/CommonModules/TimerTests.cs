/*
 * Drives a TimerBase subclass that counts its own ticks and stops itself on the third. The test
 * then waits past the stop to check that no further tick runs.
 */
using System.Threading;
using Belrador.Common.Modules.Timers;
using Xunit;

namespace BelraRa.Tests.CommonModules
{
    public class TimerTests
    {
        private sealed class CountingTimer : TimerBase
        {
            public CountingTimer() : base(null, 5)
            {
            }

            public int Ticks;

            protected override void Tick()
            {
                // Interlocked.Increment returns the new count, so only the call that brings it to
                // 3 stops the timer, even if two ticks overlap.
                if (Interlocked.Increment(ref Ticks) == 3)
                    StopTimer();
            }
        }

        [Fact]
        public void TheTickStopsAfterStopTimer()
        {
            using var timer = new CountingTimer();

            timer.StartTimer();
            SpinWait.SpinUntil(() => !timer.IsTimerRunning, 5000);
            // The short sleep gives a late tick time to land; it would raise the count to 4 and
            // fail the assertion.
            Thread.Sleep(50);

            Assert.Equal(3, timer.Ticks);
        }
    }
}
