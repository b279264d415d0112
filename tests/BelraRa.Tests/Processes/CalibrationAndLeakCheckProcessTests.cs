/*
 * Runs four processes taken from the Core's ProcessMap from start to finish and checks the
 * statuses they walk through, their errors, the values they record and the valves they leave set.
 * Each test builds a Core through CreateCore, feeds sensor readings with ProcessEvents.Read and
 * starts the process on a worker task. It reacts to StatusChangedEvent to move the instrument's
 * readings along as the run goes. Timing is steered from outside: TickEvery shortens the running
 * step's timer period by reflection, and PlayClockForward moves the step's start time back so a
 * fixed wait ends at once. Dispose shuts down the Core and instrument only when a test created
 * them, and it clears the test-mode flag that the constructor set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Belrador.Common.Globalization.Dictionaries;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.Navigation.LeftNavBar.Factory.Parameters;
using Belrador.Common.Modules.Navigation.LeftNavBar.Item.ItemContainer;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.Common.Modules.StepStatus.Events;
using Belrador.Common.Modules.Timers;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using Belrador.Instruments.AutoSamplers.E7650.ViewModels;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Maps;
using BelraRa.Models.Core;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.LeakCheck.Process;
using BelraRa.Modules.RealTimeCalibration;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Modules.ValveCalibration.Process;
using BelraRa.Properties;
using BelraRa.Tests.Instrument;
using Devices;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Processes
{
    /// <summary>
    /// The leak check, 6 L tray, valve calibration and real-time calibration processes as ProcessMap
    /// holds them, run from their Start on the program's Core over the instrument with the device
    /// stand-ins (Settings.IsTestMode on: the rotary valve moves are taken as done). The test plays
    /// the instrument around them (a sensor's reading through its zero, a vial under the gripper)
    /// and the operator (Continue, Skip), and plays the steps' clock forward: past a fixed wait, or
    /// ticking every 20 ms instead of every 500 where a step counts its ticks or times its phases.
    /// </summary>
    [Collection("Program folders")]
    public sealed class CalibrationAndLeakCheckProcessTests : IDisposable
    {
        /// <summary>
        /// One aggregator is shared by the Core, by _Events and by the tests' own subscriptions, so
        /// every status a process publishes reaches all three.
        /// </summary>
        private readonly EventAggregator _EventAggregator = new EventAggregator();
        /// <summary>
        /// This is built over _EventAggregator before any process runs, so Walk, Errors and
        /// LastStatus see each event from the start of the run.
        /// </summary>
        private readonly ProcessEvents _Events;
        /// <summary>
        /// It stays null until CreateCore runs, and Dispose relies on that to skip the shutdown
        /// when no Core exists.
        /// </summary>
        private Core _Core;

        public CalibrationAndLeakCheckProcessTests()
        {
            // The flag is set here before CreateCore and cleared in Dispose, so each test in the
            // collection starts and ends with it in the same state.
            Settings.Default.IsTestMode = true;
            _Events = new ProcessEvents(_EventAggregator);
        }

        public void Dispose()
        {
            // The Core is disposed first, then the instrument is shut down. The null check is
            // needed because Instrument is resolved through _Core.
            _Core?.Dispose();
            if (_Core != null)
                Instrument.ShutDown();
            Settings.Default.IsTestMode = false;
        }

        /// <summary>
        /// The instrument is looked up from _Core on every access, so it only means something after
        /// CreateCore.
        /// </summary>
        private BelraRa.Models.Instruments.Instrument Instrument
            => InstrumentOnStandIns.InstrumentOf(_Core);

        private BelraRa.Infrastructure.Models.Valves Valves => Instrument.Valves;

        [Fact]
        public async Task A_leak_check_holds_vacuum_on_each_selected_position_and_records_its_pressures_and_times()
        {
            CreateCore();
            var process = _Core.ProcessMap.GetProcess<LeakCheckProcess>(ProcessType.LeakCheck);
            var leakCheck = process.LeakCheckViewModel;
            // All three phases get a length of 1. The elapsed-time assertion below expects the
            // position's run to last 3 to 4 seconds, which matches three such phases.
            leakCheck.LeakCheckEvacuateDuration = 1;
            leakCheck.LeakCheckEqualibrateDuration = 1;
            leakCheck.LeakCheckDuration = 1;
            // Only this position is selected, and the last checks confirm that every other row
            // keeps a null StartTime.
            var item = leakCheck.Collection.Single(i => i.Inlet == 7200 && i.Position == 3);
            item.IsSelected = true;
            var system = Instrument.PressureSensors.System;
            // Nothing changes this 1.2 reading until the hold phase, so the start, evacuation and
            // equilibration pressures all read 1.2.
            ProcessEvents.Read(system, 1.2);
            // The position leaks: while the vacuum is held its pressure rises to 1.7 psia.
            _EventAggregator.GetEvent<StatusChangedEvent>().Subscribe(e =>
            {
                // The < 1.7 guard makes the raise happen once. The true passed to Subscribe keeps
                // Prism holding a strong reference to the lambda for the whole run.
                if (e.Filter == process.Name && e.Value.StartsWith("Holding vacuum") && system.Value < 1.7)
                    ProcessEvents.Read(system, 1.7);
            }, true);

            // Start returns only when the run ends, so it runs on a worker task while TickEvery
            // speeds up each step's ticks. TickEvery's wait is capped at 20 s.
            Task run = Task.Run(() => process.Start("LeakCheck"));
            await TickEvery(process, 20, run).WaitAsync(TimeSpan.FromSeconds(20));

            // WithoutCount strips the running counters, so only phase names are compared. The
            // trailing "" is the status after the run ends.
            Assert.Equal(new[] { "Leak Checking", "Inlet: 7200 Position: 3 Vacuuming", "Inlet: 7200 Position: 3 Equilibrating", "Holding vacuum", "Inlet: 7200 Position: 3", "Leak Check Complete.", "" }, _Events.Walk(process, WithoutCount));
            Assert.Empty(_Events.Errors(process));
            Assert.Equal(SequenceStatus.OK, item.Status);
            Assert.Equal(1.2, item.StartPressure);
            Assert.Equal(1.2, item.EvacuationPressure);
            Assert.Equal(1.2, item.EquilibrationPressure);
            Assert.Equal(1.7, item.EndPressure);
            // The recorded leak is End minus Start: 1.7 − 1.2 = 0.5, shown to two decimals as
            // "0.50".
            Assert.Equal("0.50", item.LeakPsid);
            Assert.InRange((item.EndTime - item.StartTime).Value.TotalSeconds, 3, 4);
            Assert.Equal(Instrument.VoltageSensors.Stream.Value, item.PositionVoltage);
            Assert.All(leakCheck.Collection.Where(i => i != item), i => Assert.Null(i.StartTime));
            // Both CTS pump valves are closed once the run is over.
            Assert.False(Valves.CtsPumpIsoValve);
            Assert.False(Valves.CtsEvacControlValve);
        }

        [Fact]
        public async Task A_process_already_busy_does_not_start_again_until_its_run_has_ended()
        {
            CreateCore();
            var process = _Core.ProcessMap.GetProcess<LeakCheckProcess>(ProcessType.LeakCheck);
            process.LeakCheckViewModel.Collection.Single(i => i.Inlet == 7200 && i.Position == 1).IsSelected = true;
            ProcessEvents.Read(Instrument.PressureSensors.System, 1.2);
            Task run = Task.Run(() => process.Start("leakcheck"));
            // This waits until the first position is vacuuming, so the second Start arrives
            // mid-run.
            Assert.True(SpinWait.SpinUntil(() => _Events.LastStatus(process)?.Contains("Vacuuming") == true, 5000));

            // The second Start must return within 1 s instead of running a flush. WaitAsync throws
            // a TimeoutException if it blocks longer.
            await Task.Run(() => process.Start("flush")).WaitAsync(TimeSpan.FromSeconds(1));

            Assert.True(process.IsBusy);
            Assert.False(run.IsCompleted);
            Assert.DoesNotContain("Flushing", _Events.Walk(process, WithoutCount));
            // The pump isolation valve is still open, which shows the first run is still holding
            // vacuum.
            Assert.True(Valves.CtsPumpIsoValve);
            // Stop ends the run before its phases finish, so "Leak Check Complete." never appears.
            // Assert.Single with a value checks that exactly one "Leak Checking" entry was walked.
            process.Stop();
            await run.WaitAsync(TimeSpan.FromSeconds(20));
            Assert.False(process.IsBusy);
            Assert.Single(_Events.Walk(process, WithoutCount), "Leak Checking");
            Assert.DoesNotContain("Flushing", _Events.Walk(process, WithoutCount));
            Assert.DoesNotContain("Leak Check Complete.", _Events.Walk(process, WithoutCount));
        }

        [Fact]
        public async Task A_valve_calibration_finds_the_flow_of_the_trap_valve_then_of_the_loop_valve_each_way_and_keeps_them()
        {
            CreateCore();
            var process = _Core.ProcessMap.GetProcess<ValveCalibrationProcess>(ProcessType.ValveCalibration);
            var system = Instrument.PressureSensors.System;
            // The trap and loop voltages stay fixed for the whole run, so each flow voltage found
            // equals these readings.
            ProcessEvents.Read(Instrument.VoltageSensors.Trap, 1.1);
            ProcessEvents.Read(Instrument.VoltageSensors.Loop, 2.3);
            ProcessEvents.Read(system, 8);
            // The test plays the valve and the pump: the stall searches (ProcessStepsTests finds a
            // stall) are skipped once begun, the pump brings the pressure down to 3 psia, and a flow
            // search's move lets it rise by 1.5 psi.
            _EventAggregator.GetEvent<StatusChangedEvent>().Subscribe(e =>
            {
                if (e.Filter != process.Name)
                    return;
                // A Stall status is tested before a Flow status because both kinds start with
                // "Finding".
                if (e.Value.StartsWith("Finding") && e.Value.EndsWith("Stall"))
                    process.Skip();
                else if (e.Value.StartsWith("Evacuating"))
                    ProcessEvents.Read(system, 3);
                else if (e.Value.StartsWith("Finding") && e.Value.EndsWith("Flow"))
                    ProcessEvents.Read(system, system.Value + 1.5);
            }, true);

            Task run = Task.Run(() => process.Start(null));
            await TickEvery(process, 20, run).WaitAsync(TimeSpan.FromSeconds(20));

            var evacuating = "Evacuating System Pressure below 5 psia";
            Assert.Equal(new[] { "Starting Valve Calibration",
                "Finding M1M2 Stall", evacuating, "Finding M1M2 Flow", "Moving Trap Valve to Off Position", "Finding M2M3 Stall", "Finding M2M3 Flow",
                "Moving Loop Valve to Off Position", "Finding Inline Stall", evacuating, "Finding Inline Flow", "Moving Loop Valve to Off Position", "Finding Flush Stall", "Finding Flush Flow", "" }, _Events.Walk(process, WithoutCount));
            Assert.Empty(_Events.Errors(process));
            var calibration = process.ValvesCalibrationViewModel;
            // Each valve's off voltages sit 0.02 from its flow voltage. For the trap, upper off is
            // 1.1 − 0.02 = 1.08 and lower off is 1.1 + 0.02 = 1.12; the loop works the same way
            // around 2.3. Rounding to three places removes floating-point noise.
            Assert.Equal(new[] { 1.1, 1.08, 1.1, 1.12, 2.3, 2.28, 2.3, 2.32 }, new[] { calibration.TrapUpperFlowVoltage, calibration.TrapUpperOffVoltage,
                calibration.TrapLowerFlowVoltage, calibration.TrapLowerOffVoltage, calibration.LoopUpperFlowVoltage, calibration.LoopUpperOffVoltage,
                calibration.LoopLowerFlowVoltage, calibration.LoopLowerOffVoltage }.Select(v => Math.Round(v, 3)));
            Assert.False(Valves.CtsPumpIsoValve);
        }

        [Fact]
        public async Task A_real_time_calibration_evacuates_the_sampler_then_times_its_fill_between_the_operators_continues()
        {
            // The configured pre-flush duration is shrunk so the run reaches its INITIAL prompt
            // within the 5 s waits below.
            CreateCore(c => c.RTEvacPreFlushDuration = 0.01);
            var process = _Core.ProcessMap.GetProcess<ProcessBase>(ProcessType.RealTimeCalibration);
            var steps = new List<string>();
            // Step ids arrive from the worker thread, so the list is locked while an id is added.
            _EventAggregator.GetEvent<StepChangedEvent>().Subscribe(e => { lock (steps) steps.Add(e.Id); }, true);
            // The view model is built over the process and then passed to Start as its argument.
            var calibration = new RealTimeCalibrationViewModel(_EventAggregator, process);
            calibration.SamplerType = SamplerTypes.Two;
            calibration.Sampler1FlowRate = 60;
            // A sampler value is the file's: setting it marks the file unsaved.
            Assert.True(calibration.RequireSave);
            // FinalPressure is set to 3 before the run so that the check that it is 0 afterwards
            // shows the run reset it.
            calibration.FinalPressure = 3;

            Task run = Task.Run(() => process.Start(calibration));
            Assert.True(SpinWait.SpinUntil(() => Valves.RtCanEvac2, 5000));
            Assert.True(SpinWait.SpinUntil(() => _Events.LastStatus(process)?.Contains("INITIAL") == true, 5000));
            Assert.True(Valves.RtCanEvac2);
            Assert.Equal(0, calibration.FinalPressure);
            // This plays the operator's gauge reading before Continue moves the run past the
            // INITIAL prompt.
            calibration.InitialPressure = 29;
            process.Continue();
            Assert.True(SpinWait.SpinUntil(() => _Events.LastStatus(process)?.StartsWith("Waiting to Read") == true, 5000));
            Assert.False(Valves.RtCanEvac2);
            // Before its minute the wait takes no Continue.
            process.Continue();
            // The 600 ms sleep is longer than one 500 ms tick, so the early Continue has had a
            // tick in which it could have acted.
            Thread.Sleep(600);
            Assert.StartsWith("Waiting to Read", _Events.LastStatus(process));
            // Moving the wait's start time back a minute lets its next tick see the minute as
            // passed.
            PlayClockForward(process, TimeSpan.FromMinutes(1));
            Assert.True(SpinWait.SpinUntil(() => _Events.LastStatus(process)?.StartsWith("Hit continue") == true, 5000));
            process.Continue();
            Assert.True(SpinWait.SpinUntil(() => _Events.LastStatus(process)?.Contains("FINAL") == true, 5000));
            calibration.FinalPressure = 14;
            process.Continue();
            await run.WaitAsync(TimeSpan.FromSeconds(20));

            // The idle setpoints it ends with go back to step 0.
            Assert.Equal(new[] { "S01", "S01", "S02", "S03", "S04", "S06", "0" }, steps);
            // The first status comes from the message dictionary, so it is compared on its own and
            // the rest are compared after Skip(1).
            Assert.Equal(MessageDictionary.GetMessage(1), _Events.Walk(process, WithoutCount)[0]);
            Assert.Equal(new[] { "Vacuum", "Please enter in the INITIAL pressure reading from the pressure gauge (inHg). Press next to continue.",
                "Waiting to Read", "Hit continue when ready to enter final pressure.",
                "Please enter in the FINAL pressure reading from the pressure gauge (inHg). Press next to continue.", "Calibration complete.", "" }, _Events.Walk(process, WithoutCount).Skip(1));
            Assert.Empty(_Events.Errors(process));
            // The run's flow rate and fill time go into sampler 2's fields. Sampler 1 keeps the 60
            // set before the run.
            Assert.True(calibration.FlowRate > 0);
            Assert.Equal(calibration.FlowRate, calibration.Sampler2FlowRate);
            Assert.Equal(calibration.TimeToFill, calibration.Sampler2TimeToFill);
            Assert.NotNull(calibration.Sampler2LastUpdated);
            Assert.Equal(60, calibration.Sampler1FlowRate);
        }

        /// <summary>
        /// Started from its left-bar button as the program builds the left bar; the 6 L tray goes
        /// by any of its names (the button shows for Six, the process asks for Tray6Lx6).
        /// </summary>
        [Fact]
        public async Task The_6_L_tray_test_from_its_button_homes_the_robot_and_visits_the_queued_places_of_its_tray_in_order()
        {
            // Inlet one is set to the E7650 and tray A to the LT900_006 option.
            CreateCore(c => { c.InletOneValue = InletTypes.E7650; c.TrayA = TrayOptions.LT900_006; });
            var positions = new FixedPositionsViewModel(_EventAggregator, new ConfigurationSub(_EventAggregator, _Core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel()));
            // The left bar is built as the program builds it, so executing the button runs the
            // same command the operator would.
            var leftBar = new LeftNavBarMap(_Core.ProcessMap, new ViewModelMap(_EventAggregator, Instrument, _Core, positions), _Core.ClearErrorCommand);
            var button = leftBar.Groups.SelectMany(g => g.Items).OfType<LeftNavItemContainerParameters>().SelectMany(c => c.Children)
                .OfType<LeftNavCommandParameters>().Single(b => b.Text == "Verify 6L Tray");
            var sequence = _Core.SequenceViewModel.Collection;
            // The rows are queued as 5 then 2, but the run visits A2 before A5. The visits
            // therefore follow place order, not row order.
            sequence.Clear();
            foreach (var position in new[] { "5", "2" })
                sequence.Add(new SequenceItem { Inlet = InletPositionTypes.One, Tray = TrayTypes.A, Position = position, Status = SequenceStatus.Queued });
            var robot = Instrument.Instrument7650.RobotCommands;
            // A vial stands in each place: the X drive's input 2 reports it in the gripper.
            XDrive().Write("IL 2");
            var process = _Core.ProcessMap.GetProcess<ProcessBase>(ProcessType.SixLTray);
            var visited = new List<(string, int, int, bool)>();

            button.Command.Execute(null);
            foreach (var place in new[] { "A2", "A5" })
            {
                // If the wait times out, the failure message shows the statuses walked so far and
                // the first error.
                Assert.True(SpinWait.SpinUntil(() => _Events.LastStatus(process)?.EndsWith($"on {place}.") == true, 15000), string.Join("|", _Events.Walk(process, WithoutCount)) + _Events.Errors(process).FirstOrDefault());
                // The robot's setpoints and gripper state are captured while the run waits on each
                // place; the gripper is expected to be lowered there.
                visited.Add((place, robot.XSetpoint, robot.YSetpoint, robot.IsGripperRaised));
                // Moving the wait back two seconds ends the wait on this place, so the run moves
                // on to the next one.
                PlayClockForward(process, TimeSpan.FromSeconds(2));
            }
            Assert.True(SpinWait.SpinUntil(() => !process.IsBusy, 20000));

            // The "" between the move and "Starting 6L Test" is the status cleared after homing.
            Assert.Equal(new[] { "Homing", "Moving Trap Valve to M1-M2 Position", "", "Starting 6L Test", "Waiting on A2.", "Waiting on A5.", "" }, _Events.Walk(process, WithoutCount));
            Assert.Empty(_Events.Errors(process));
            Assert.Equal(new[] { "A2", "A5" }.Select(p => (p, robot.GetPosition(p).X, robot.GetPosition(p).Y, false)), visited);
            Assert.True(robot.IsGripperRaised);
            // A tray-A row edited takes the tray's six places.
            sequence[0].Position = "6";
            Assert.Equal(6, sequence[0].MaxPositions);
        }

        /// <summary>
        /// Plays the clock of each step of the process the faster: its ticks come every given
        /// milliseconds instead of every 500, until the run has ended.
        /// </summary>
        private static async Task TickEvery(ProcessBase process, int milliseconds, Task run)
        {
            // This is the private _Timer field of TimerBase. When it holds a
            // System.Threading.Timer, Change sets both the first delay and the period to the given
            // milliseconds.
            var timer = typeof(TimerBase).GetField("_Timer", BindingFlags.Instance | BindingFlags.NonPublic);
            TimerBase faster = null;
            while (!run.IsCompleted)
            {
                var step = ProcessEvents.RunningStep(process);
                // faster remembers the step already sped up, so each step's timer is changed only
                // once and each new running step gets its own change.
                if (step != null && step != faster && timer.GetValue(step) is Timer ticks)
                {
                    ticks.Change(milliseconds, milliseconds);
                    faster = step;
                }
                // Polling about every millisecond catches a new step soon after it starts.
                await Task.Delay(1);
            }
            // The run is awaited again so that any exception it threw reaches the test.
            await run;
        }

        private void CreateCore(Action<ConfigurationViewModel> change = null)
        {
            _Core = InstrumentOnStandIns.CreateCore(_EventAggregator, change: change);
        }

        /// <summary>The stand-in behind the 7650 robot's X drive.</summary>
        private ImsDrive XDrive()
        {
            object owner = Instrument.Instrument7650;
            // The path goes _XDrive, then _Drive twice. Each hop walks up the base types until it
            // finds the private field, then replaces owner with that field's value. If a name is
            // never found, type becomes null and the loop throws.
            foreach (var name in new[] { "_XDrive", "_Drive", "_Drive" })
            {
                var type = owner.GetType();
                while (type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic) == null)
                    type = type.BaseType;
                owner = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
            }
            return (ImsDrive)owner;
        }

        /// <summary>A status without its running count ("Vacuuming 1 (2) sec" as "Vacuuming").</summary>
        private static string WithoutCount(string status) => Regex.Replace(status, @" [\d.,]+ \([\d.,]+\)( sec| min| Psia)?", "");

        /// <summary>Moves the time the running step started (or last reset it) back by the given time.</summary>
        private static void PlayClockForward(ProcessBase process, TimeSpan time)
        {
            var step = ProcessEvents.RunningStep(process);
            // Moving the start time back makes the elapsed time look longer: a step started 5 s
            // ago now reads as started 65 s ago after one minute is subtracted.
            ProcessEvents.StepStartTime.SetValue(step, step.TimerStartTime - time);
        }
    }
}
