using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.Process;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Events;
using BelraRa.Models.Core;
using BelraRa.Properties;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Processes
{
    /// <summary>
    /// The instrument's own processes (bake-out, cool-down, trap condition, morning system,
    /// diagnostics) as the program's Core holds them in its ProcessMap, each run from its Start on
    /// the instrument with the device stand-ins (test mode: the rotary valve moves are taken as
    /// done). Their steps report through the process's status; the instrument shows what they did.
    /// </summary>
    [Collection("Program folders")]
    public sealed class InstrumentProcessTests : IDisposable
    {
        /// <summary>
        /// The Core and the test share this aggregator, so every event a process publishes reaches
        /// the subscriptions made in the constructor.
        /// </summary>
        private readonly EventAggregator _EventAggregator = new EventAggregator();
        /// <summary>
        /// ConcurrentQueue lets the process threads enqueue while the assertions enumerate a
        /// snapshot. Each entry keeps the event's Filter, the name of the publishing process, next
        /// to its value.
        /// </summary>
        private readonly ConcurrentQueue<(string Process, string Status)> _Statuses = new ConcurrentQueue<(string, string)>();
        private readonly ConcurrentQueue<(string Process, string Error)> _Errors = new ConcurrentQueue<(string, string)>();
        /// <summary>
        /// Busy changes across every process, in publishing order, so a test can check that busy is
        /// raised and then lowered with nothing else in between.
        /// </summary>
        private readonly ConcurrentQueue<(string Process, bool IsBusy)> _Busy = new ConcurrentQueue<(string, bool)>();
        /// <summary>
        /// Stays null until a test calls CreateCore, and Dispose relies on that to skip the
        /// shutdown when no Core was built.
        /// </summary>
        private Core _Core;

        public InstrumentProcessTests()
        {
            Settings.Default.IsTestMode = true;
            // PublisherThread runs the handler inside Publish, so the entry is queued before the
            // process goes on. The final true keeps a strong reference, so the lambda subscription
            // is not collected.
            _EventAggregator.GetEvent<StatusChangedEvent>().Subscribe(e => _Statuses.Enqueue((e.Filter, e.Value)), ThreadOption.PublisherThread, true);
            _EventAggregator.GetEvent<ErrorChangedEvent>().Subscribe(e => _Errors.Enqueue((e.Filter, e.Value)), ThreadOption.PublisherThread, true);
            _EventAggregator.GetEvent<IsBusyChangedEvent>().Subscribe(e => _Busy.Enqueue((e.Filter, e.Value)), ThreadOption.PublisherThread, true);
        }

        public void Dispose()
        {
            // The Core is disposed before its instrument is shut down. Instrument is reached
            // through _Core, so the null check guards both calls.
            _Core?.Dispose();
            if (_Core != null)
                Instrument.ShutDown();
            // Reset so tests that run after these, in the same collection, do not inherit test
            // mode.
            Settings.Default.IsTestMode = false;
        }

        private BelraRa.Models.Instruments.Instrument Instrument => InstrumentOnStandIns.InstrumentOf(_Core);

        private BelraRa.Infrastructure.Models.TemperatureZones Zones => Instrument.Instrument7200.TemperatureZones;

        private void CreateCore(E7200Types type)
        {
            _Core = InstrumentOnStandIns.CreateCore(_EventAggregator, type);
        }

        /// <summary>A value of the temperatures, changed as the temperatures screen publishes it.</summary>
        private void SetTemperature(string name, object value)
        {
            // Publishing goes through the same path as the screen. The setpoint assertions show
            // that the processes later read these values; note the argument order is the value
            // first, then the name.
            _EventAggregator.GetEvent<TemperaturesViewModelChangedEvent>().Publish(new TemperaturesViewModelChangedEventArgs(value, name));
        }

        /// <summary>Runs the process of the map from its Start (what its StartCommand runs) to its end.</summary>
        private Task Run(ProcessType type)
        {
            var process = _Core.ProcessMap.GetProcess<ProcessBase>(type);
            // Start blocks until the process ends, so it runs on a pool thread. WaitAsync fails
            // the test after 20 s instead of hanging, but it does not stop the process thread.
            return Task.Run(() => process.Start(null)).WaitAsync(TimeSpan.FromSeconds(20));
        }

        /// <summary>
        /// Keeps the statuses of one process, in the order they were published.
        /// </summary>
        private string[] StatusesOf(string process) => _Statuses.Where(s => s.Process == process).Select(s => s.Status).ToArray();

        [Fact]
        public async Task On_a_C2_the_bake_out_bakes_the_C2_zones_with_their_bake_path_open_until_it_is_stopped()
        {
            // A bake-out that runs to its end starts the cool-down: here it is stopped while it bakes.
            CreateCore(E7200Types.Is7200CtsC2);
            // These four names feed the C2 zones. Trap1 is not set here, so it is expected at the
            // Core's own BakeOutTrap1.
            SetTemperature("BakeOutC2Trap", 250);
            SetTemperature("BakeOutC2F", 230);
            SetTemperature("BakeOutWaterTrap", 150);
            SetTemperature("BakeOutC2FBlock", 200);
            var temperatures = _Core.Temperatures;
            var process = _Core.ProcessMap.GetProcess<ProcessBase>(ProcessType.BakeOut);

            // Started without awaiting, so the test can inspect the instrument during the bake and
            // then stop it.
            Task run = Task.Run(() => process.Start(null));
            // The instrument is inspected only after a status starting with "System Bake Out" has
            // appeared.
            Assert.True(SpinWait.SpinUntil(() => StatusesOf("BakeOutProcess").Any(s => s.StartsWith("System Bake Out")), 5000));

            Assert.Equal(250, Zones.C2Trap.Setpoint);
            Assert.Equal(230, Zones.C2F.Setpoint);
            Assert.Equal(150, Zones.WaterTrap.Setpoint);
            Assert.Equal(200, Zones.C2FBlock.Setpoint);
            Assert.Equal(temperatures.BakeOutTrap1, Zones.Trap1.Setpoint);
            Assert.True(Instrument.Valves.M1BakeOut && Instrument.Valves.CtsPumpIsoValve && Instrument.Valves.WtToC2F3Way);
            // Stopping the process ends it before it reaches its end, so the cool-down is never
            // started.
            process.Stop();
            await run.WaitAsync(TimeSpan.FromSeconds(20));

            // Even when stopped, the process closes all three bake path valves before it returns.
            Assert.False(Instrument.Valves.M1BakeOut || Instrument.Valves.CtsPumpIsoValve || Instrument.Valves.WtToC2F3Way);
        }

        [Fact]
        public async Task On_a_C2_the_cool_down_runs_the_C2_trap_fans_with_the_bake_path_open_until_the_traps_read_idle()
        {
            CreateCore(E7200Types.Is7200CtsC2);
            // Idle targets for the C2 zones, which the idle setpoints at the end of the cool-down
            // take up.
            SetTemperature("IdleC2Trap", 110);
            SetTemperature("IdleC2F", 120);
            // The traps as a bake-out leaves them.
            Zones.C2Trap.Controller.SetSetpoint(250);
            Zones.C2F.Controller.SetSetpoint(230);
            Assert.True(SpinWait.SpinUntil(() => Zones.C2Trap.Value >= 250 && Zones.C2F.Value >= 230, 5000));
            bool wereFansOn = false, wasBakePathOpen = false;
            double? c2TrapIdle = null, c2FIdle = null;
            // A second subscription samples the instrument at the moment each status is published.
            // Because it uses PublisherThread, it runs on the process thread before the next step
            // acts.
            _EventAggregator.GetEvent<StatusChangedEvent>().Subscribe(e =>
            {
                // The setpoints the cool-down left, before the idle setpoints it ends with set those of the file.
                if (e.Filter == "IdleSetpointsProcess") { c2TrapIdle ??= Zones.C2Trap.Setpoint; c2FIdle ??= Zones.C2F.Setpoint; }
                // Fans and valves are sampled only while the cool-down reports "Cooling Traps".
                // The |= keeps any sample that saw them on.
                if (e.Filter != "CoolDownProcess" || e.Value != "Cooling Traps") return;
                wereFansOn |= Instrument.Fans.C2TrapFan && Instrument.Fans.C2FFan;
                wasBakePathOpen |= Instrument.Valves.M1BakeOut && Instrument.Valves.CtsPumpIsoValve && Instrument.Valves.WtToC2F3Way;
            }, ThreadOption.PublisherThread, true);

            await Run(ProcessType.CoolDown);

            Assert.True(wereFansOn);
            Assert.True(wasBakePathOpen);
            // The expected 110 and 120 are the IdleC2Trap and IdleC2F values published at the
            // start of this test.
            Assert.Equal(110, c2TrapIdle);
            Assert.Equal(120, c2FIdle);
            Assert.Equal(_Core.Temperatures.IdleTrap1, Zones.Trap1.Setpoint);
            Assert.False(Instrument.Fans.C2TrapFan || Instrument.Fans.C2FFan);
            // At the end the fans are off and the bake path valves are shut; CtsPumpIsoValve is
            // left out of this check.
            Assert.False(Instrument.Valves.M1BakeOut || Instrument.Valves.WtToC2F3Way);
        }

        [Fact]
        public async Task The_trap_condition_bakes_both_traps_through_its_four_stages_in_order_and_leaves_them_at_idle()
        {
            CreateCore(E7200Types.Is7200Cts);
            // Stage n targets 180 + 20n, so stages 1 to 4 bake at 200, 220, 240 and 260 °C. Every
            // duration is 0.
            for (int stage = 1; stage <= 4; stage++)
            {
                SetTemperature($"Stage{stage}Temperature", 180.0 + 20 * stage);
                SetTemperature($"Stage{stage}Duration", 0.0);
            }

            await Run(ProcessType.TrapCondition);

            // Statuses are cut at their first period and duplicates are dropped, so repeated
            // updates of a stage collapse into one entry. For example, "Stage 1 is complete."
            // becomes "Stage 1 is complete".
            Assert.Equal(new[]
            {
                "Stage 1: Baking at 200 °C", "Stage 1 is complete",
                "Stage 2: Baking at 220 °C", "Stage 2 is complete",
                "Stage 3: Baking at 240 °C", "Stage 3 is complete",
                "Stage 4: Baking at 260 °C", "Coniditioning is complete",
            }, StatusesOf("TrapConditionProcess").Select(s => s.Split('.')[0]).Distinct().ToArray());
            Assert.Equal(_Core.Temperatures.IdleTrap1, Zones.Trap1.Setpoint);
            Assert.Equal(_Core.Temperatures.IdleTrap2, Zones.Trap2.Setpoint);
            Assert.False(Instrument.Valves.M1BakeOut);
        }

        [Fact]
        public async Task A_trap_condition_stage_that_trips_a_trap_safety_ends_the_run_errored_and_skips_the_later_stages()
        {
            CreateCore(E7200Types.Is7200Cts);
            // Trap 1's safety allows no time above 250 °C; stage 2 bakes at 300 °C for a minute.
            ((Belrador.SL2.Models.Components.TemperatureZone)Zones.Trap1).SetSafetyConfig(
                new Belrador.SL2.Models.SafetyConfig(true, -20, 250, TimeSpan.Zero, 2, 5, 3.75, false, false, null, 0));
            SetTemperature("Stage1Temperature", 200.0);
            SetTemperature("Stage1Duration", 0.0);
            SetTemperature("Stage2Temperature", 300.0);
            // Stage 2 at 300 °C is above the 250 °C limit, so the trip comes in stage 2, after
            // stage 1 at 200 °C has completed.
            SetTemperature("Stage2Duration", 1.0);

            await Run(ProcessType.TrapCondition);

            var statuses = StatusesOf("TrapConditionProcess");
            Assert.Contains("Stage 1 is complete.", statuses);
            Assert.DoesNotContain(statuses, s => s.StartsWith("Stage 3") || s.StartsWith("Stage 4"));
            // The error carries the failing step's id "2)" and names the tripped zone. It is found
            // in the error queue, not among the statuses.
            Assert.Contains(("TrapConditionProcess", "2) Error: Heater safety has been tripped: Trap1"), _Errors);
        }

        [Fact]
        public async Task The_morning_system_bakes_M2_forward_cools_trap_2_then_bakes_M1_forward_and_ends_with_its_status_cleared()
        {
            CreateCore(E7200Types.Is7200Cts);
            var temperatures = _Core.Temperatures;
            Assert.True(SpinWait.SpinUntil(() => Instrument.Communication.Is7200Communicating, 5000));
            var process = _Core.ProcessMap.GetProcess<ProcessBase>(ProcessType.MorningSystem);

            // Its first and last steps bake for a fixed 4 minutes: the operator skips them once seen.
            Task run = Task.Run(() => process.Start(null));
            // Once "M2 Forward Bake Out" shows, its heaters and valves are checked, and Skip then
            // moves on without waiting out the fixed bake.
            Assert.True(SpinWait.SpinUntil(() => StatusesOf("MorningSystemProcess").Any(s => s.StartsWith("M2 Forward Bake Out")), 5000));
            Assert.Equal(temperatures.BakeOutM1BulkHead, Zones.M1BulkHead.Setpoint);
            Assert.Equal(temperatures.BakeOutTrap2, Zones.Trap2.Setpoint);
            Assert.True(Instrument.Valves.M1DesorbIn && Instrument.Valves.CtsPumpIsoValve && Instrument.Valves.CtsEvacControlValve);
            process.Skip();

            Assert.True(SpinWait.SpinUntil(() => StatusesOf("MorningSystemProcess").Any(s => s.StartsWith("M1 Forward Bake Out")), 5000));
            Assert.Equal(temperatures.BakeOutTrap1, Zones.Trap1.Setpoint);
            // By the time M1 forward bakes, Trap 2 holds the 30 °C left by the cooling step
            // between the two bakes.
            Assert.Equal(30, Zones.Trap2.Setpoint);
            Assert.True(Instrument.Valves.GCSplitValve && Instrument.Valves.M2DesorbIn && Instrument.Valves.CtsEvacControlValve);
            Assert.False(Instrument.Valves.M1DesorbIn);
            process.Skip();
            await run.WaitAsync(TimeSpan.FromSeconds(20));

            var statuses = StatusesOf("MorningSystemProcess");
            // Returns the index of the first status starting with the given text, or -1 if there
            // is none. The comparisons below check that the steps ran in order.
            int Index(string start) => Array.FindIndex(statuses, s => s.StartsWith(start));
            Assert.True(Index("M2 Forward Bake Out") < Index("Cooling Trap 2"));
            Assert.True(Index("Cooling Trap 2") < Index("M1 Forward Bake Out"));
            // The last status published is empty, because the process clears its status as it
            // ends.
            Assert.Equal(string.Empty, statuses.Last());
            Assert.False(Instrument.Valves.GCSplitValve);
        }

        [Fact]
        public async Task Diagnostics_runs_busy_and_clears_its_status_before_it_ends()
        {
            CreateCore(E7200Types.Is7200Cts);

            await Run(ProcessType.Diagnostics);

            Assert.Equal(new[] { string.Empty }, StatusesOf("DiagnosticsProcess"));
            // _Busy gathers the events of every process, so this equality also shows that busy
            // went true and then false once, from Diagnostics alone.
            Assert.Equal(new[] { ("DiagnosticsProcess", true), ("DiagnosticsProcess", false) }, _Busy.ToArray());
        }
    }
}
