/*
 * Runs a ProcessBase subclass that executes timer-driven steps in order, and checks what the base
 * class does around them. That covers stopping on failure, publishing errors and busy changes,
 * calling back once per finished step, and cancelling a running step. Steps are created inside
 * PerformProcess with the process's status publisher, so an error set by a step reaches the event
 * aggregator with the process class name as filter. Results are read back through lists and
 * properties the process fills in as it runs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Timers;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.CommonModules
{
    public class ProcessTests
    {
        /// <summary>A step that ends on its first tick, errored when told to fail.</summary>
        private sealed class Step : TimerBase
        {
            /// <summary>
            /// Text passed to SetError when the step fails; null means the step succeeds.
            /// </summary>
            private readonly string _Failure;
            /// <summary>
            /// An endless step keeps ticking without stopping its timer, so only Stop can end it.
            /// </summary>
            private readonly bool _IsEndless;

            public Step(IProcessStatusPublisher publisher, string id, string failure = null, bool isEndless = false)
                : base(publisher, 5)
            {
                UniqueId = id;
                _Failure = failure;
                _IsEndless = isEndless;
            }

            public int Ticks { get; private set; }

            protected override void Tick()
            {
                Ticks++;
                // The tick count rises before anything else, so even an endless step shows that it
                // has started.
                if (_IsEndless)
                    return;
                if (_Failure != null)
                {
                    // IsErrored is set before SetError, and the timer is stopped in both the
                    // failing and the succeeding path.
                    IsErrored = true;
                    SetError(_Failure);
                }
                StopTimer();
            }
        }

        /// <summary>Runs its steps in order until one fails, like the program's processes.</summary>
        private sealed class ChainProcess : ProcessBase
        {
            private readonly Func<IProcessStatusPublisher, IList<Step>> _CreateSteps;

            public ChainProcess(IEventAggregator eventAggregator, Func<IProcessStatusPublisher, IList<Step>> createSteps)
                : base(eventAggregator)
            {
                _CreateSteps = createSteps;
            }

            public IList<Step> Steps { get; private set; }

            public List<string> Ran { get; } = new List<string>();

            public List<string> CalledBack { get; } = new List<string>();

            public bool? Result { get; private set; }

            protected override bool PerformProcess(object arg)
            {
                // Steps are built here so that each one gets this process's
                // ProcessStatusPublisher. Steps stays null until the run begins, which the stop
                // test polls for.
                Steps = _CreateSteps(ProcessStatusPublisher);
                bool isCancelled = false;
                foreach (Step step in Steps)
                {
                    if (isCancelled)
                        break;
                    Ran.Add(step.UniqueId);
                    // A false result from PerformWork ends the loop at the next step. The callback
                    // receives the finished step and records its id.
                    if (!PerformWork(step, o => CalledBack.Add(((Step)o).UniqueId)))
                        isCancelled = true;
                }
                CleanUp();
                // Result is true when a step failed or the run was stopped, and false when every
                // step finished.
                Result = isCancelled;
                return isCancelled;
            }
        }

        [Fact]
        public void AProcessWhoseSecondStepFailsRunsNoLaterStepAndPublishesItsError()
        {
            var eventAggregator = new EventAggregator();
            var errors = new List<ErrorChangedEventArgs>();
            eventAggregator.GetEvent<ErrorChangedEvent>().Subscribe(errors.Add, true);
            var process = new ChainProcess(eventAggregator, p => new List<Step>
            {
                new Step(p, "1"), new Step(p, "2", "Valve did not move"), new Step(p, "3")
            });

            process.Start(null);

            Assert.Equal(new[] { "1", "2" }, process.Ran);
            // The third step was built but never run, so it never ticked.
            Assert.Equal(0, process.Steps[2].Ticks);
            Assert.True(process.Result);
            ErrorChangedEventArgs error = Assert.Single(errors);
            Assert.Equal("Valve did not move", error.Value);
            // The error's filter is the name of the process class.
            Assert.Equal(nameof(ChainProcess), error.Filter);
        }

        [Fact]
        public void TheCallBackIsCalledOncePerFinishedStep()
        {
            var process = new ChainProcess(null, p => new List<Step> { new Step(p, "1"), new Step(p, "2"), new Step(p, "3") });

            process.Start(null);

            Assert.Equal(new[] { "1", "2", "3" }, process.CalledBack);
            Assert.False(process.Result);
        }

        [Fact]
        public void TheProcessIsBusyWhileItRunsAndIdleAfterwards()
        {
            var eventAggregator = new EventAggregator();
            var busy = new List<bool>();
            eventAggregator.GetEvent<IsBusyChangedEvent>().Subscribe(e => busy.Add(e.Value), true);
            var process = new ChainProcess(eventAggregator, p => new List<Step> { new Step(p, "1") });

            process.Start(null);

            // Busy is published as true on start and false at the end, once each.
            Assert.Equal(new[] { true, false }, busy);
            Assert.False(process.IsBusy);
        }

        [Fact]
        public async Task StoppingCancelsTheRunningStepAndRunsNoLaterStep()
        {
            var process = new ChainProcess(null, p => new List<Step> { new Step(p, "1", isEndless: true), new Step(p, "2") });
            // Start blocks until the steps end, so it runs on another task while the test waits
            // for the endless step's first tick before stopping.
            Task run = Task.Run(() => process.Start(null));
            while (process.Steps == null || process.Steps[0].Ticks == 0)
                await Task.Delay(5);

            process.Stop();
            // WaitAsync fails the test after five seconds, instead of hanging, if Stop does not
            // end the step.
            await run.WaitAsync(TimeSpan.FromSeconds(5));

            Assert.Equal(new[] { "1" }, process.Ran);
            Assert.True(process.Result);
        }
    }
}
