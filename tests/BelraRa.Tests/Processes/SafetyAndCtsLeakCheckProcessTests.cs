/*
 * Runs whole processes taken from the Core's ProcessMap and drives them from their own status
 * events. Run subscribes a callback filtered to the process's name. In that callback the tests
 * feed sensor readings, snapshot fans, valves and setpoints, move step clocks and call Skip.
 * ProcessEvents, built in the constructor, records every status and error. After a run, the tests
 * compare the de-duplicated status walk and errors of the process and of the idle setpoints it
 * ends with. SaveTemperatures writes the temperatures file the idle setpoints read and leaves an
 * action that Dispose runs to restore it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.Process;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models;
using BelraRa.Models.Core;
using BelraRa.Modules.Temperatures.Models;
using BelraRa.Modules.Temperatures.ViewModels;
using BelraRa.Properties;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Processes
{
    /// <summary>
    /// The safety process, the CTS leak check and the idle setpoints as ProcessMap holds them, run
    /// from their Start on the program's Core over the instrument with the device stand-ins (test
    /// mode: the rotary valve moves are taken as done). The test plays the sensors and the
    /// operator's Skip from the statuses the steps show, and plays the leak check's clock forward
    /// past its fixed phases. The safety process and the leak check end with the idle setpoints.
    /// </summary>
    [Collection("Program folders")]
    public sealed class SafetyAndCtsLeakCheckProcessTests : IDisposable
    {
        /// <summary>
        /// The status walk the idle setpoints show. Safety, leak-check and idle tests all expect
        /// it.
        /// </summary>
        private static readonly string[] Idling = { "Idling", "Setting Rotary Valves to the Default Position", "Instrument Idle" };

        private readonly EventAggregator _EventAggregator = new EventAggregator();
        /// <summary>
        /// Created before any process runs, so it records statuses and errors from the first one
        /// on.
        /// </summary>
        private readonly ProcessEvents _Events;
        private readonly Core _Core;
        /// <summary>
        /// Walk and Errors filter by Name, so this lookup only supplies the name the idle setpoints
        /// publish under.
        /// </summary>
        private readonly ProcessBase _Idle;
        /// <summary>
        /// Set only by SaveTemperatures. Otherwise it stays null, and Dispose's ?. skips it.
        /// </summary>
        private Action _RestoreTemperaturesFile;

        public SafetyAndCtsLeakCheckProcessTests()
        {
            Settings.Default.IsTestMode = true;
            _Events = new ProcessEvents(_EventAggregator);
            _Core = InstrumentOnStandIns.CreateCore(_EventAggregator);
            _Idle = _Core.ProcessMap.GetProcess<ProcessBase>(ProcessType.IdleSetpoints);
        }

        public void Dispose()
        {
            _Core.Dispose();
            Instrument.ShutDown();
            // Runs after the core and instrument are torn down, so the temperatures file is
            // restored once nothing reads it any more.
            _RestoreTemperaturesFile?.Invoke();
            Settings.Default.IsTestMode = false;
        }

        private BelraRa.Models.Instruments.Instrument Instrument => InstrumentOnStandIns.InstrumentOf(_Core);

        private TemperatureZones Zones => Instrument.Instrument7200.TemperatureZones;

        /// <summary>
        /// Runs the process of the map from its Start to its end (its idle setpoints included),
        /// calling onStatus with each status it shows, on the tick of the step that shows it.
        /// </summary>
        private async Task<ProcessBase> Run(ProcessType type, Action<ProcessBase, string> onStatus)
        {
            var process = _Core.ProcessMap.GetProcess<ProcessBase>(type);
            // Prism delivers this subscription on the publisher's thread, so onStatus runs before
            // the step that published the status continues. The filter keeps statuses of other
            // processes, such as the idle setpoints, away from onStatus.
            _EventAggregator.GetEvent<StatusChangedEvent>().Subscribe(e =>
            {
                if (e.Filter == process.Name)
                    onStatus(process, e.Value);
            }, true);
            // WaitAsync throws a TimeoutException if the process has not ended within 15 s, which
            // fails the test.
            await Task.Run(() => process.Start(null)).WaitAsync(TimeSpan.FromSeconds(15));
            return process;
        }

        /// <summary>
        /// Runs the CTS leak check, moving each step's clock past its 3 s of evacuation, 18 s of
        /// settling and 30 s of evaluation as each phase shows; atEvaluation runs once the
        /// baseline is taken. Gives the evacuation valve's state at each phase shown.
        /// </summary>
        private async Task<(ProcessBase, List<bool>)> RunLeakCheck(Action atEvaluation)
        {
            var evacValve = new List<bool>();
            var process = await Run(ProcessType.CtsLeakCheck, (p, status) =>
            {
                // Maps a status to the seconds its phase waits: Evacuating 3, Equilibrating 18,
                // Evaluating 30, anything else 0 and ignored. For example, "Equilibrating System
                // Pressure 0.1 (0.3) min" moves the step's start 18 s back.
                var phase = status.StartsWith("Evacuating") ? 3 : status.StartsWith("Equilibrating") ? 18 : status.StartsWith("Evaluating") ? 30 : 0;
                if (phase == 0)
                    return;
                // Recorded before atEvaluation and the clock move, one entry per phase status
                // received, so it shows the valve as the step set it for that phase.
                evacValve.Add(Instrument.Valves.CtsEvacControlValve);
                if (phase == 30)
                    atEvaluation();
                // RunningStep, not the sub-process variant, because the leak-check steps belong to
                // this process.
                var step = ProcessEvents.RunningStep(p);
                // With its start moved back by the phase's seconds, the step's next tick finds
                // that phase's wait already over.
                ProcessEvents.StepStartTime.SetValue(step, step.TimerStartTime - TimeSpan.FromSeconds(phase));
            });
            return (process, evacValve);
        }

        /// <summary>
        /// Removes the running count, so "Evaluating System Pressure 0.25 (0.5) min" becomes
        /// "Evaluating System Pressure" and repeated ticks of one phase collapse in Walk.
        /// </summary>
        private static string WithoutCount(string status) => Regex.Replace(status, @" [\d.,]+ \([\d.,]+\) min", "");

        /// <summary>The temperatures file with the given idle setpoints, as the temperatures screen saves it; put back after the test.</summary>
        private TemperaturesModel SaveTemperatures(Action<TemperaturesViewModel> change)
        {
            var temperatures = new TemperaturesViewModel();
            temperatures.LoadDefaultFile();
            // DefaultFilePath and SaveToDefaultFile are non-public, so both are reached by
            // reflection on IOViewModelBase.
            var path = (string)typeof(IOViewModelBase<TemperaturesModel>).GetProperty("DefaultFilePath", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(temperatures);
            // A missing file is remembered as null, so the restore deletes the file the test wrote
            // instead of writing it back.
            var saved = File.Exists(path) ? File.ReadAllBytes(path) : null;
            _RestoreTemperaturesFile = () => { if (saved == null) File.Delete(path); else File.WriteAllBytes(path, saved); };
            change(temperatures);
            // SaveToDefaultFile must report success, or the idle setpoints would read an unchanged
            // file.
            Assert.True((bool)typeof(IOViewModelBase<TemperaturesModel>).GetMethod("SaveToDefaultFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(temperatures, null));
            return temperatures.ShallowCloneOfUnderLyingModel();
        }

        [Fact]
        public async Task The_safety_process_resets_the_valve_sensors_cools_the_traps_with_their_fans_holds_until_skipped_then_idles()
        {
            var sensors = Instrument.VoltageSensors;
            // A loop zero different from the value expected below, so the snapshot shows the
            // safety process has reset it.
            sensors.Loop.Zero.SetValue(5);
            ProcessEvents.Read(Zones.Trap1, 150);
            // 20 psia is above the 16 psia under which the safety process skips the trap cooling,
            // so with Trap1 at 150 it waits for Trap1 to cool.
            ProcessEvents.Read(Instrument.PressureSensors.System, 20);
            var sensorsAtStart = new (double, double)[0];
            var fansWhileHot = (false, false);
            var setpointsWhileHot = new double[0];

            // Trap 1 cools below 80 once its warning shows; the operator skips the wait.
            var process = await Run(ProcessType.Safety, (p, status) =>
            {
                // Taken at the first status, by which time the valve sensors' gains and zeros have
                // been reset.
                if (status == "Setting Rotary Valves to the Safety Position")
                    sensorsAtStart = new[] { sensors.Loop, sensors.Stream, sensors.Trap }.Select(s => (s.Gain.Value, s.Zero.Value)).ToArray();
                else if (status.EndsWith("Trap1 < 80"))
                {
                    fansWhileHot = (Instrument.Fans.Fan1, Instrument.Fans.Fan2);
                    setpointsWhileHot = new[] { Zones.Trap1, Zones.Trap2, Zones.M1BulkHead, Zones.M2BulkHead, Zones.FrontRotary, Zones.BackRotary }.Select(z => z.Setpoint).ToArray();
                    // Trap1 read at 60, below 80, so the cooling wait can end.
                    ProcessEvents.Read(Zones.Trap1, 60);
                }
                else if (status == "Rotary Valves in the Safety Position")
                    p.Skip();
            });

            Assert.Equal(new[] { "Setting Rotary Valves to the Safety Position", "Warning Safety Mode not active. Cooling down Trap1 < 80",
                "Rotary Valves in the Safety Position", "" }, _Events.Walk(process, s => s));
            Assert.Empty(_Events.Errors(process));
            Assert.Equal(Enumerable.Repeat((1220.0, 1.0), 3), sensorsAtStart);
            Assert.Equal((true, false), fansWhileHot);
            // While cooling, the traps and bulkheads are at setpoint 0 and both rotary zones at
            // 50.
            Assert.Equal(new double[] { 0, 0, 0, 0, 50, 50 }, setpointsWhileHot);
            Assert.Equal(Idling, _Events.Walk(_Idle, s => s));
            Assert.False(Instrument.Fans.Fan1);
        }

        [Fact]
        public async Task Below_16_psia_the_safety_process_waits_for_no_trap_to_cool_and_runs_no_fan()
        {
            ProcessEvents.Read(Zones.Trap1, 150);
            // 10 psia is below 16, so no cooling wait is expected.
            ProcessEvents.Read(Instrument.PressureSensors.System, 10);
            (double, double, bool) trap1AtWait = default;

            var process = await Run(ProcessType.Safety, (p, status) =>
            {
                if (status != "Rotary Valves in the Safety Position")
                    return;
                // Taken at the wait: Trap1's setpoint is already 0 while it still reads above 80,
                // and Fan1 is off.
                trap1AtWait = (Zones.Trap1.Setpoint, Zones.Trap1.Value, Instrument.Fans.Fan1);
                p.Skip();
            });

            Assert.Equal(new[] { "Setting Rotary Valves to the Safety Position", "Rotary Valves in the Safety Position", "" }, _Events.Walk(process, s => s));
            Assert.Equal(0, trap1AtWait.Item1);
            Assert.True(trap1AtWait.Item2 > 80);
            Assert.False(trap1AtWait.Item3);
        }

        [Fact]
        public async Task The_CTS_leak_check_evacuates_settles_and_passes_a_steady_pressure_in_S01_then_S02_then_idles()
        {
            // Held at 1.5 psia through every phase, so the evaluation sees no rise and both steps
            // pass.
            ProcessEvents.Read(Instrument.PressureSensors.System, 1.5);

            var (process, evacValve) = await RunLeakCheck(() => { });

            var phases = new[] { "Evacuating", "Equilibrating System Pressure", "Evaluating System Pressure" };
            // S01's three phases, then "Leak Check Passed.", then S02's three phases, then the
            // empty final status.
            Assert.Equal(phases.Append("Leak Check Passed.").Concat(phases).Append(""), _Events.Walk(process, WithoutCount));
            Assert.Empty(_Events.Errors(process));
            // In both steps the evacuation valve is open only in the Evacuating phase.
            Assert.Equal(new[] { true, false, false, true, false, false }, evacValve);
            Assert.Equal(Idling, _Events.Walk(_Idle, s => s));
            Assert.False(Instrument.Valves.CtsEvacControlValve);
        }

        [Fact]
        public async Task A_pressure_rising_during_the_evaluation_fails_the_CTS_leak_check_at_S01_and_S02_does_not_run()
        {
            var system = Instrument.PressureSensors.System;
            ProcessEvents.Read(system, 1.5);

            // Over 0.2 psi above the settled pressure is a marginal leak, over 0.4 a leak.
            var (process, evacValve) = await RunLeakCheck(() => ProcessEvents.Read(system, 1.8));

            // The pressure rises from 1.5 to 1.8, which is 0.3 psi: above 0.2 and not above 0.4,
            // so a marginal leak. The "1)" marks S01.
            Assert.Equal(new[] { "1) Error: Marginal Leak Detected. May be in a pressurizing valve" }, _Events.Errors(process));
            Assert.Equal(new[] { "Evacuating", "Equilibrating System Pressure", "Evaluating System Pressure" }, _Events.Walk(process, WithoutCount));
            // Only S01's three phases recorded a valve state, so S02 never showed a phase.
            Assert.Equal(3, evacValve.Count);
            // The idle setpoints still run after the failed leak check.
            Assert.Equal(Idling, _Events.Walk(_Idle, s => s));
            Assert.False(Instrument.Valves.CtsEvacControlValve);
        }

        [Fact]
        public async Task The_idle_setpoints_bring_the_zones_to_the_temperatures_files_idle_values_and_turn_the_valves_and_fans_off()
        {
            // Each zone gets its own value, from 31 to 38, so the assertion can tell the zones
            // apart.
            var idle = SaveTemperatures(t =>
            {
                t.IdleTrap1 = 31; t.IdleTrap2 = 32; t.IdleBackRotary = 33; t.IdleFrontRotary = 34;
                t.IdleGCTransferLine = 35; t.IdleSampleTransferLine = 36; t.IdleM1BulkHead = 37; t.IdleM2BulkHead = 38;
            });
            var valves = Instrument.Valves;
            // The chained assignment switches all three valves on, so the assertions show the idle
            // setpoints turn them off.
            valves.CtsEvacControlValve = valves.CtsPumpIsoValve = valves.M1BakeOut = true;
            valves.ProportionalValveDAC = 120;
            Instrument.Fans.Fan1 = true;

            var process = await Run(ProcessType.IdleSetpoints, (p, s) => { });

            Assert.Equal(Idling, _Events.Walk(process, s => s));
            Assert.Empty(_Events.Errors(process));
            Assert.Equal(new double[] { 31, 32, 33, 34, 35, 36, 37, 38 }, new[] { Zones.Trap1, Zones.Trap2, Zones.BackRotary, Zones.FrontRotary,
                Zones.GCTransferLine, Zones.SampleTransferLine, Zones.M1BulkHead, Zones.M2BulkHead }.Select(z => z.Setpoint));
            Assert.False(valves.CtsEvacControlValve || valves.CtsPumpIsoValve || valves.M1BakeOut || Instrument.Fans.Fan1);
            Assert.Equal(0, valves.ProportionalValveDAC);
            Assert.True(Instrument.Instrument7200.Valves.HIdOut);
        }
    }
}
