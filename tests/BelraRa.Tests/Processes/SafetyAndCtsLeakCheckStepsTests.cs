using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Timers;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Cts.Process.LeakCheck;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.SafetyProcess.Steps;
using BelraRa.Properties;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Processes
{
    /// <summary>
    /// The steps of the safety process and of the CTS leak check (both build a WPF configuration
    /// view model in PerformProcess), with the parameters their CreateParameters build (the
    /// default configuration file) and run in their process's order on the instrument with the
    /// device stand-ins. The test plays the sensors and the operator's Skip from the statuses the
    /// steps show, and plays the leak check's clock forward past its fixed phases.
    /// </summary>
    [Collection("Program folders")]
    public sealed class SafetyAndCtsLeakCheckStepsTests : IDisposable
    {
        /// <summary>The steps as SafetyProcess and CtsLeakCheckProcess run them: each through PerformWork while none failed.</summary>
        private sealed class StepsRun : ProcessBase
        {
            private readonly Func<IProcessStatusPublisher, Func<TimerBase>[]> _CreateSteps;

            internal StepsRun(IEventAggregator eventAggregator, Func<IProcessStatusPublisher, Func<TimerBase>[]> createSteps)
                : base(eventAggregator)
            {
                _CreateSteps = createSteps;
            }

            /// <summary>The steps that ended done, in order.</summary>
            internal List<string> Done { get; } = new List<string>();

            internal TimerBase Step { get; private set; }

            protected override bool PerformProcess(object arg)
            {
                foreach (var create in _CreateSteps(ProcessStatusPublisher))
                {
                    Step = create();
                    if (!PerformWork(Step))
                        return true;
                    Done.Add(Step.GetType().Name);
                }
                return false;
            }
        }

        private readonly EventAggregator _EventAggregator = new EventAggregator();
        private readonly ProcessEvents _Events;
        private readonly StepCore _Core;
        private readonly ConfigurationModel _Configuration;

        public SafetyAndCtsLeakCheckStepsTests()
        {
            Settings.Default.IsTestMode = true;
            _Events = new ProcessEvents(_EventAggregator);
            _Core = new StepCore(_EventAggregator, InstrumentOnStandIns.Create(_EventAggregator));
            var configuration = new ConfigurationViewModel(_EventAggregator);
            configuration.LoadDefaultFile();
            _Configuration = configuration.ShallowCloneOfUnderLyingModel();
        }

        public void Dispose()
        {
            Instrument.ShutDown();
            _Core.Dispose();
            Settings.Default.IsTestMode = false;
        }

        private BelraRa.Models.Instruments.Instrument Instrument => _Core.TheInstrument;

        private TemperatureZones Zones => Instrument.Instrument7200.TemperatureZones;

        /// <summary>
        /// Runs the steps, calling onStatus with each status they show (on the step's tick); a
        /// step that has shown one ticks every 20 ms instead of every 500.
        /// </summary>
        private async Task<StepsRun> Run(Func<IProcessStatusPublisher, Func<TimerBase>[]> createSteps, Action<StepsRun, string> onStatus)
        {
            var run = new StepsRun(_EventAggregator, createSteps);
            var timer = typeof(TimerBase).GetField("_Timer", BindingFlags.Instance | BindingFlags.NonPublic);
            _EventAggregator.GetEvent<StatusChangedEvent>().Subscribe(e =>
            {
                if (e.Filter != run.Name)
                    return;
                onStatus(run, e.Value);
                (timer.GetValue(run.Step) as Timer)?.Change(20, 20);
            }, true);
            await Task.Run(() => run.Start(null)).WaitAsync(TimeSpan.FromSeconds(8));
            return run;
        }

        private Task<StepsRun> SafetyRun(Action<StepsRun, string> onStatus) => Run(p =>
        {
            var parameters = new ParametersBase(_Configuration, p);
            return new Func<TimerBase>[]
            {
                () => new SafetyRotaryValvePositions(_Core, parameters, "Default"), () => new CoolTraps(_Core, parameters, "Default"),
                () => new WaitForSkip(_Core, parameters, "Default"),
            };
        }, onStatus);

        /// <summary>
        /// Runs S01 and S02, moving each step's clock past its 3 s of evacuation, 18 s of settling
        /// and 30 s of evaluation as each phase shows; atEvaluation runs once the baseline is taken.
        /// </summary>
        private Task<StepsRun> LeakCheckRun(Action atEvaluation, List<bool> evacValve)
        {
            var startTime = ProcessEvents.StepStartTime;
            return Run(p =>
            {
                var parameters = new CtsParameters(_Configuration, p);
                return new Func<TimerBase>[] { () => new S01(_Core, parameters), () => new S02(_Core, parameters) };
            }, (run, status) =>
            {
                var phase = status.StartsWith("Evacuating") ? 3 : status.StartsWith("Equilibrating") ? 18 : status.StartsWith("Evaluating") ? 30 : 0;
                if (phase == 0)
                    return;
                evacValve.Add(Instrument.Valves.CtsEvacControlValve);
                if (phase == 30)
                    atEvaluation();
                startTime.SetValue(run.Step, run.Step.TimerStartTime - TimeSpan.FromSeconds(phase));
            });
        }

        private static string WithoutCount(string status) => Regex.Replace(status, @" [\d.,]+ \([\d.,]+\) min", "");

        [Fact]
        public async Task The_safety_steps_reset_the_valve_sensors_cool_the_traps_with_their_fans_then_hold_until_skipped()
        {
            Zones.Trap1.Controller.SetSetpoint(0);
            ProcessEvents.Read(Zones.Trap1, 150);
            ProcessEvents.Read(Instrument.PressureSensors.System, 20);
            var fansWhileHot = (false, false);
            var setpointsWhileHot = new double[0];

            // Trap 1 cools below 80 once its warning shows; the operator skips the wait.
            var run = await SafetyRun((r, status) =>
            {
                if (status.EndsWith("Trap1 < 80"))
                {
                    fansWhileHot = (Instrument.Fans.Fan1, Instrument.Fans.Fan2);
                    setpointsWhileHot = new[] { Zones.Trap1, Zones.Trap2, Zones.M1BulkHead, Zones.M2BulkHead, Zones.FrontRotary, Zones.BackRotary }.Select(z => z.Setpoint).ToArray();
                    ProcessEvents.Read(Zones.Trap1, 60);
                }
                else if (status == "Rotary Valves in the Safety Position")
                    r.Skip();
            });

            Assert.Equal(new[] { "SafetyRotaryValvePositions", "CoolTraps", "WaitForSkip" }, run.Done);
            Assert.Equal(new[] { "Setting Rotary Valves to the Safety Position", "Warning Safety Mode not active. Cooling down Trap1 < 80",
                "Rotary Valves in the Safety Position" }, _Events.Walk(run, s => s));
            Assert.Empty(_Events.Errors(run));
            Assert.Equal((true, false), fansWhileHot);
            Assert.Equal(new double[] { 0, 0, 0, 0, 50, 50 }, setpointsWhileHot);
            Assert.False(Instrument.Fans.Fan1);
            var sensors = Instrument.VoltageSensors;
            Assert.All(new[] { sensors.Loop, sensors.Stream, sensors.Trap }, s => Assert.Equal((1220.0, 1.0), (s.Gain.Value, s.Zero.Value)));
        }

        [Fact]
        public async Task Below_16_psia_the_safety_steps_wait_for_no_trap_to_cool_and_run_no_fan()
        {
            Zones.Trap1.Controller.SetSetpoint(0);
            ProcessEvents.Read(Zones.Trap1, 150);
            ProcessEvents.Read(Instrument.PressureSensors.System, 10);

            var run = await SafetyRun((r, status) =>
            {
                if (status == "Rotary Valves in the Safety Position")
                    r.Skip();
            });

            Assert.Equal(new[] { "SafetyRotaryValvePositions", "CoolTraps", "WaitForSkip" }, run.Done);
            Assert.Equal(new[] { "Setting Rotary Valves to the Safety Position", "Rotary Valves in the Safety Position" }, _Events.Walk(run, s => s));
            Assert.Equal(0, Zones.Trap1.Setpoint);
            Assert.True(Zones.Trap1.Value > 80);
            Assert.False(Instrument.Fans.Fan1);
        }

        [Fact]
        public async Task The_CTS_leak_check_steps_evacuate_settle_and_pass_a_steady_pressure_in_order()
        {
            ProcessEvents.Read(Instrument.PressureSensors.System, 1.5);
            var evacValve = new List<bool>();

            var run = await LeakCheckRun(() => { }, evacValve);

            Assert.Equal(new[] { "S01", "S02" }, run.Done);
            var phases = new[] { "Evacuating", "Equilibrating System Pressure", "Evaluating System Pressure" };
            Assert.Equal(phases.Append("Leak Check Passed.").Concat(phases), _Events.Walk(run, WithoutCount));
            Assert.Empty(_Events.Errors(run));
            Assert.Equal(new[] { true, false, false, true, false, false }, evacValve);
            Assert.False(Instrument.Valves.CtsEvacControlValve);
        }

        [Fact]
        public async Task A_pressure_rising_during_the_evaluation_fails_the_CTS_leak_check_and_S02_does_not_run()
        {
            var system = Instrument.PressureSensors.System;
            ProcessEvents.Read(system, 1.5);

            // Over 0.2 psi above the settled pressure is a marginal leak, over 0.4 a leak.
            var run = await LeakCheckRun(() => ProcessEvents.Read(system, 1.8), new List<bool>());

            Assert.Empty(run.Done);
            Assert.Equal("1", run.Step.UniqueId);
            Assert.Equal(new[] { "1) Error: Marginal Leak Detected. May be in a pressurizing valve" }, _Events.Errors(run));
            Assert.DoesNotContain("Leak Check Passed.", _Events.Walk(run, WithoutCount));
            Assert.False(Instrument.Valves.CtsEvacControlValve);
        }
    }
}
