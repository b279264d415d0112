using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Belrador.Common.Enums;
using Belrador.Common.Modules.FlowControl.Events;
using Belrador.Common.Modules.Process;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models;
using BelraRa.Models.Core;
using BelraRa.Properties;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Processes
{
    /// <summary>
    /// The six flow-rate processes as ProcessMap holds them, run from their Start on the program's
    /// Core over the instrument with the device stand-ins (Settings.IsTestMode on: the rotary valve
    /// moves are taken as done). The test plays the reservoir: its pressure reading is set through
    /// the sensor's zero, as the pump and the flow would move it. A flow step waits 6 s after the
    /// reservoir is evacuated before it starts the flow; the test lets that time pass at once.
    /// </summary>
    [Collection("Program folders")]
    public sealed class FlowRateProcessTests : IDisposable
    {
        private const double AtmospherePsia = 14.696;
        private const double PumpedDownPsia = 1.9;

        private readonly EventAggregator _EventAggregator = new EventAggregator();
        private readonly Core _Core;
        private readonly ProcessEvents _Events;
        private readonly List<FlowChangedEventArgs> _Flows = new List<FlowChangedEventArgs>();

        public FlowRateProcessTests()
        {
            Settings.Default.IsTestMode = true;
            // A 10 L reservoir: a litre of flow moves its reading by 1.47 psi.
            _Core = InstrumentOnStandIns.CreateCore(_EventAggregator, change: c => c.ReservoirVolumeType = VolumeTypes.Reservoir10L);
            _Events = new ProcessEvents(_EventAggregator);
            _EventAggregator.GetEvent<FlowChangedEvent>().Subscribe(e => { lock (_Flows) _Flows.Add(e); }, true);
        }

        public void Dispose()
        {
            _Core.Dispose();
            Instrument.ShutDown();
            Settings.Default.IsTestMode = false;
        }

        private BelraRa.Models.Instruments.Instrument Instrument => InstrumentOnStandIns.InstrumentOf(_Core);

        private Valves Valves => Instrument.Valves;

        [Fact]
        public async Task A_flow_rate_evacuates_the_reservoir_then_steers_the_flow_to_its_rate_until_a_litre_has_flowed()
        {
            ReadReservoir(10);

            var process = Start(ProcessType.FlowRate, 50.0, out Task run);
            Assert.True(SpinWait.SpinUntil(() => Valves.CtsEvacReservoir, 5000));
            Assert.Equal("Evacuating Reservoir", _Events.LastStatus(process));
            ReadReservoir(PumpedDownPsia);
            SettleAtOnce(process);
            Assert.True(SpinWait.SpinUntil(() => Valves.ProportionalValveDAC > 0, 5000));
            Assert.True(Valves.CtsResIsoValve);
            Assert.False(Valves.CtsEvacReservoir);
            Flow(1020);
            await run.WaitAsync(TimeSpan.FromSeconds(20));

            Assert.Equal(new[] { "Evacuating Reservoir", "Stabilizing", "Flow starting", "Flowing", "Finished Flowing", "" }, _Events.Walk(process, WithoutVolume));
            Assert.Empty(_Events.Errors(process));
            FlowChangedEventArgs started = FirstFlow();
            Assert.Equal(50, started.FlowRateSetpoint);
            Assert.Equal(1000, started.VolumeSetpoint);
            Assert.Contains(_Flows, f => !f.IsFlowing && f.Volume >= 1000);
            AssertFlowClosed();
        }

        [Fact]
        public async Task A_flow_by_DAC_holds_the_valve_at_its_DAC_with_the_desorb_path_open_until_250_mL_have_flowed()
        {
            var process = StartSettled(ProcessType.FlowRateByDAC, 120, out Task run);
            Assert.True(SpinWait.SpinUntil(() => Valves.ProportionalValveDAC == 120, 5000));
            Assert.True(Valves.CtsResIsoValve);
            Assert.True(Valves.M1DesorbIn);
            Flow(260);
            await run.WaitAsync(TimeSpan.FromSeconds(20));

            Assert.Equal(new[] { "Stabilizing", "Flow starting", "Flowing", "Finished Flowing", "" }, _Events.Walk(process, WithoutVolume));
            Assert.Empty(_Events.Errors(process));
            Assert.Equal(0, FirstFlow().FlowRateSetpoint);
            Assert.All(_Flows.Where(f => f.IsFlowing), f => Assert.Equal(120, f.DAC));
            Assert.False(Valves.M1DesorbIn);
            AssertFlowClosed();
        }

        [Fact]
        public async Task An_extended_volume_stops_each_pulse_after_100_mL_evacuates_and_settles_again_until_its_whole_volume_has_flowed()
        {
            var process = StartSettled(ProcessType.FlowRateExtendedVolume, 150.0, out Task run);
            Assert.True(SpinWait.SpinUntil(() => Valves.ProportionalValveDAC > 90, 5000));
            Assert.True(Valves.CtsResIsoValve);
            Assert.True(Valves.M1DesorbIn);
            Flow(110);
            Assert.True(SpinWait.SpinUntil(() => !Valves.CtsResIsoValve, 5000));
            Assert.False(Valves.M1DesorbIn);
            Assert.True(SpinWait.SpinUntil(() => _Events.LastStatus(process) == "Evacuating Reservoir", 5000));
            ReadReservoir(PumpedDownPsia);
            SettleAtOnce(process);
            Assert.True(SpinWait.SpinUntil(() => _Events.LastStatus(process).StartsWith("Flowing"), 5000));
            Assert.True(Valves.CtsResIsoValve);
            Flow(50);
            await run.WaitAsync(TimeSpan.FromSeconds(20));

            Assert.Equal(new[] { "Stabilizing", "Flow starting", "Flowing", "Evacuating Reservoir", "Stabilizing", "Flow starting", "Flowing", "Finished Flowing", "" }, _Events.Walk(process, WithoutVolume));
            Assert.Empty(_Events.Errors(process));
            FlowChangedEventArgs started = FirstFlow();
            Assert.Equal(100, started.FlowRateSetpoint);
            Assert.Equal(150, started.VolumeSetpoint);
            Assert.Equal(90, started.DAC);
            Assert.False(Valves.M1DesorbIn);
            AssertFlowClosed();
        }

        [Fact]
        public Task A_flow_by_DAC_using_the_ATM_controller_holds_its_DAC_until_250_mL_have_flowed_and_keeps_its_last_status()
        {
            return FlowByDACUsingATM(ProcessType.FlowRateByDACUsingATM, "S01FlowRateByDACUsingATM");
        }

        [Fact]
        public Task A_flow_by_DAC_using_the_ATM_controller_on_a_C2_holds_its_DAC_until_250_mL_have_flowed_and_keeps_its_last_status()
        {
            return FlowByDACUsingATM(ProcessType.FlowRateByDACUsingATMC2, "S01FlowRateByDACUsingATMC2");
        }

        [Fact]
        public async Task The_flow_rate_test_runs_no_step()
        {
            var process = Start(ProcessType.FlowRateTest, 50.0, out Task run);
            await run.WaitAsync(TimeSpan.FromSeconds(20));

            Assert.Empty(_Events.Walk(process, WithoutVolume));
            Assert.Empty(_Events.Errors(process));
            Assert.DoesNotContain(_Flows, f => f.IsFlowing);
        }

        private async Task FlowByDACUsingATM(ProcessType type, string stepId)
        {
            var process = StartSettled(type, "75", out Task run);
            Assert.True(SpinWait.SpinUntil(() => Valves.ProportionalValveDAC == 75, 5000));
            Assert.Equal(stepId, ProcessEvents.RunningStep(process).UniqueId);
            Assert.True(Valves.CtsResIsoValve);
            Assert.False(Valves.M1DesorbIn);
            Flow(260);
            await run.WaitAsync(TimeSpan.FromSeconds(20));

            Assert.Equal(new[] { "Stabilizing", "Flow starting", "Flowing", "Finished Flowing" }, _Events.Walk(process, WithoutVolume));
            Assert.Empty(_Events.Errors(process));
            Assert.All(_Flows.Where(f => f.IsFlowing), f => Assert.Equal(75, f.DAC));
            AssertFlowClosed();
        }

        /// <summary>Starts the process as ProcessMap holds it, on a worker as its command would.</summary>
        private ProcessBase Start(ProcessType type, object arg, out Task run)
        {
            var process = _Core.ProcessMap.GetProcess<ProcessBase>(type);
            run = Task.Run(() => process.Start(arg));
            return process;
        }

        /// <summary>Starts the process with the reservoir pumped down, and lets it settle at once.</summary>
        private ProcessBase StartSettled(ProcessType type, object arg, out Task run)
        {
            ReadReservoir(PumpedDownPsia);
            var process = Start(type, arg, out run);
            SettleAtOnce(process);
            return process;
        }

        private void AssertFlowClosed()
        {
            Assert.False(Valves.CtsResIsoValve);
            Assert.Equal(0, Valves.ProportionalValveDAC);
        }

        /// <summary>The reservoir reads the given pressure (board 0 less the zero, times the gain).</summary>
        private void ReadReservoir(double psia)
        {
            ProcessEvents.Read(Instrument.PressureSensors.Reservoir, psia);
        }

        /// <summary>
        /// The given volume (mL at one atmosphere) flows: the reservoir reading moves by the pressure
        /// that volume makes in the 10 L reservoir, which the flow fills.
        /// </summary>
        private void Flow(double milliliters)
        {
            ReadReservoir(Instrument.PressureSensors.Reservoir.Value + milliliters * AtmospherePsia / 10000);
        }

        /// <summary>
        /// Once the step shows "Stabilizing", moves the time it started to settle 6 s back, so the
        /// next tick starts the flow.
        /// </summary>
        private void SettleAtOnce(ProcessBase process)
        {
            Assert.True(SpinWait.SpinUntil(() => _Events.LastStatus(process) == "Stabilizing", 5000));
            object step = ProcessEvents.RunningStep(process);
            step.GetType().GetField("_DT", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(step, DateTime.Now.AddSeconds(-6));
        }

        /// <summary>A status without its volume ("Flowing 1.2/250.0 mL" as "Flowing").</summary>
        private static string WithoutVolume(string status) => status.StartsWith("Flowing ") ? "Flowing" : status;

        private FlowChangedEventArgs FirstFlow()
        {
            lock (_Flows)
                return _Flows.First(f => f.IsFlowing);
        }
    }
}
