/*
 * Wraps one step in a small process, starts that process on a worker thread, then checks the
 * step's result, status and error together with the setpoints, valves and fans it leaves on the
 * instrument. The constructor gives each test its own event aggregator, StepCore and instrument,
 * the configuration read from its default file and default temperatures. Tests change only the
 * values their step reads. Most tests go through Run, which blocks until the step ends. The
 * flow-rate and C2 tests start the process themselves and poll the step's status with SpinWait, so
 * they can stop it, skip it or move its clock while it runs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Timers;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.BakeOut.Process.Steps;
using BelraRa.Modules.C2.Process.Parameters;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.CoolDown.Process.Parameters;
using BelraRa.Modules.CoolDown.Process.Steps;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.Cts.Process.Steps;
using BelraRa.Modules.FlowRate.Process.Steps;
using BelraRa.Modules.IdleSetpoints.Process.Parameters;
using BelraRa.Modules.IdleSetpoints.Process.Steps;
using BelraRa.Modules.LeakCheck.Process.Steps;
using BelraRa.Modules.Methods.Models.C2;
using BelraRa.Modules.Methods.Models.Cts;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Modules.Temperatures.Models;
using BelraRa.Modules.TrapCondition.Process.Parameters;
using BelraRa.Modules.TrapCondition.Process.Steps;
using BelraRa.Modules.ValveCalibration.Process.Steps.LoopValve;
using BelraRa.Modules.ValveCalibration.Process.Steps.TrapValve;
using BelraRa.Modules.ValveCalibration.ViewModels;
using BelraRa.Properties;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Processes
{
    /// <summary>
    /// Steps of the processes in ProcessMap, built as their processes build them (parameters from
    /// the default configuration file) and run the way a process runs a step (PerformWork), on the
    /// instrument with the device stand-ins. Settings.IsTestMode is on, as for the stand-ins: the
    /// rotary valve moves are taken as done (the stand-in board holds no encoder voltage).
    /// </summary>
    [Collection("Program folders")]
    public sealed class ProcessStepsTests : IDisposable
    {
        /// <summary>A process of one step: runs it through PerformWork.</summary>
        private sealed class OneStepProcess : ProcessBase
        {
            /// <summary>
            /// A factory is kept, not a step, so the step is built inside PerformProcess on the
            /// process's own thread. It gets the ProcessStatusPublisher the process owns, which
            /// exists only once Start runs.
            /// </summary>
            private readonly Func<IProcessStatusPublisher, TimerBase> _CreateStep;

            internal OneStepProcess(IEventAggregator eventAggregator, Func<IProcessStatusPublisher, TimerBase> createStep)
                : base(eventAggregator)
            {
                _CreateStep = createStep;
            }

            /// <summary>
            /// Stays null until PerformProcess runs, which is why the tests read it through ?.
            /// while a step may not have started.
            /// </summary>
            internal TimerBase Step { get; private set; }

            /// <summary>
            /// The value PerformWork returned. The tests expect true for a passing or skipped step,
            /// and false for one that errored, was cancelled or timed out.
            /// </summary>
            internal bool Result { get; private set; }

            protected override bool PerformProcess(object arg)
            {
                Step = _CreateStep(ProcessStatusPublisher);
                Result = PerformWork(Step);
                // The value handed back to ProcessBase is the negation of Result. The tests read
                // Result, not this return value.
                return !Result;
            }
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so each test has its own aggregator. Statuses
        /// from one test's steps never reach another test's subscribers.
        /// </summary>
        private readonly EventAggregator _EventAggregator = new EventAggregator();
        private readonly StepCore _Core;
        private readonly ConfigurationModel _Configuration;
        /// <summary>
        /// Holds default values from the constructor. Bake-out, cool-down, idle and trap-condition
        /// tests overwrite single members before building their step's parameters.
        /// </summary>
        private readonly TemperaturesModel _Temperatures = new TemperaturesModel();

        public ProcessStepsTests()
        {
            // Set before the instrument is created and cleared in Dispose. The "Program folders"
            // collection keeps xUnit from running this class in parallel with the other classes of
            // that collection, which share this global setting.
            Settings.Default.IsTestMode = true;
            _Core = new StepCore(_EventAggregator, InstrumentOnStandIns.Create(_EventAggregator));
            var configuration = new ConfigurationViewModel(_EventAggregator);
            configuration.LoadDefaultFile();
            // The model the step parameters read. The C2 test sets IsContinueOnErrorEnabled on it.
            _Configuration = configuration.ShallowCloneOfUnderLyingModel();
            _Temperatures.SetDefaultValues();
        }

        public void Dispose()
        {
            _Core.Dispose();
            _Core.TheInstrument.ShutDown();
            // Cleared last, after the core and the instrument are torn down, so later tests start
            // with test mode off.
            Settings.Default.IsTestMode = false;
        }

        private BelraRa.Models.Instruments.Instrument Instrument => _Core.TheInstrument;

        private OneStepProcess Run(Func<IProcessStatusPublisher, TimerBase> createStep)
        {
            var process = new OneStepProcess(_EventAggregator, createStep);
            // Waits at most 30 s and ignores whether the wait timed out. A step still running then
            // comes back with Result false and perhaps Step still null, and the test's assertions
            // report that.
            Task.Run(() => process.Start(null)).Wait(TimeSpan.FromSeconds(30));
            return process;
        }

        private BelraRa.Infrastructure.Models.TemperatureZones Zones => Instrument.Instrument7200.TemperatureZones;

        [Fact]
        public void The_first_step_of_a_CTS_run_heats_the_zones_to_the_method_and_ends_with_the_valves_off()
        {
            CtsMethodModel method = null;
            // Switched on first, so the final assertion shows that the heat-up step turns it off.
            Instrument.Valves.M1BakeOut = true;

            // The method is captured inside the factory because the parameters are built only when
            // the process runs. It is read after Run returns.
            var process = Run(p => { var parameters = CtsParameters(p); method = parameters.Method; return new S01_ZoneHeatUp(_Core, parameters); });

            // Passing the step's error as the message makes a failure show why the step failed.
            // The ?. covers a step that was never built.
            Assert.True(process.Result, process.Step?.Error);
            Assert.Equal(method.BulkHead1TrappingTemperature, Zones.M1BulkHead.Setpoint);
            Assert.Equal(method.BulkHead2TrappingTemperature, Zones.M2BulkHead.Setpoint);
            Assert.Equal(method.RotaryValveBlockTemperature, Zones.BackRotary.Setpoint);
            Assert.Equal(method.GCTransferLineTemperature, Zones.GCTransferLine.Setpoint);
            Assert.Equal(method.Trap1TrappingTemperature, Zones.Trap1.Setpoint);
            Assert.Equal(0, Zones.SampleTransferLine.Setpoint);
            Assert.False(Instrument.Valves.M1BakeOut);
        }

        [Fact]
        public void A_step_that_throws_ends_errored_with_its_message_behind_its_id()
        {
            // The sensor reads (board - zero) x gain: a zero far below the board's 0 reads a high pressure.
            Instrument.PressureSensors.System.Zero.SetValue(-1000);

            // The step fails its system-pressure check before it heats anything, so no setpoint
            // assertions are needed.
            var process = Run(p => new S01_ZoneHeatUp(_Core, CtsParameters(p)));

            Assert.False(process.Result);
            Assert.True(process.Step.IsErrored);
            Assert.Equal("1) Error: System Pressure is above 26 psia", process.Step.Error);
        }

        [Fact]
        public void Bake_out_heats_the_zones_to_their_bake_out_setpoints_then_cool_down_cools_the_traps_with_the_fans_to_idle()
        {
            _Temperatures.BakeOutTimeOut = 0;
            // The idle values cool down will set. They are asserted after the second run.
            _Temperatures.IdleTrap1 = 30;
            _Temperatures.IdleTrap2 = 30;
            _Temperatures.IdleM1BulkHead = 50;

            var bakeOut = Run(p => new S01_CtsBakeOut(_Core, new BelraRa.Modules.BakeOut.Process.Parameters.ProcessParameters(_Configuration, p, _Temperatures)));

            Assert.True(bakeOut.Result, bakeOut.Step?.Error);
            Assert.Equal(_Temperatures.BakeOutTrap1, Zones.Trap1.Setpoint);
            Assert.Equal(_Temperatures.BakeOutTrap2, Zones.Trap2.Setpoint);
            Assert.Equal(_Temperatures.BakeOutM1BulkHead, Zones.M1BulkHead.Setpoint);
            Assert.Equal(_Temperatures.BakeOutGCTransferLine, Zones.GCTransferLine.Setpoint);
            Assert.False(Instrument.Valves.M1BakeOut);
            // Cool down is started only once Trap1 reads at least its bake-out setpoint, so it
            // begins from the heated state the bake-out left.
            Assert.True(SpinWait.SpinUntil(() => Zones.Trap1.Value >= _Temperatures.BakeOutTrap1, 5000));

            // Reuses the same _Temperatures, so the idle values set at the top of the test (Trap1
            // 30, M1 bulkhead 50) become its targets.
            var coolDown = Run(p => new S01_CTSCoolDown(_Core, new CoolDownParameters(_Configuration, p, _Temperatures)));

            Assert.True(coolDown.Result, coolDown.Step?.Error);
            Assert.Equal("Cooling Traps", coolDown.Step.Status);
            Assert.Equal(30, Zones.Trap1.Setpoint);
            Assert.Equal(50, Zones.M1BulkHead.Setpoint);
            Assert.False(Instrument.Fans.Fan1);
            Assert.False(Instrument.Valves.M1BakeOut);
        }

        [Fact]
        public void Idle_setpoints_turn_the_valves_fans_and_proportional_valve_off_and_set_the_idle_temperatures()
        {
            _Temperatures.IdleTrap1 = 30;
            _Temperatures.IdleM1BulkHead = 50;
            _Temperatures.IdleGCTransferLine = 100;
            // The reservoir valve, the proportional valve (DAC 120) and Fan1 are switched on
            // first. That way the assertions show the idle step switches each of them off.
            Instrument.Valves.CtsResIsoValve = true;
            Instrument.Valves.ProportionalValveDAC = 120;
            Instrument.Fans.Fan1 = true;

            var process = Run(p => new S01_IdleSetpoints(_Core, new IdleParameters(_Configuration, p) { Temperatures = _Temperatures }));

            Assert.True(process.Result, process.Step?.Error);
            Assert.Equal("Idling", process.Step.Status);
            Assert.Equal(30, Zones.Trap1.Setpoint);
            Assert.Equal(50, Zones.M1BulkHead.Setpoint);
            Assert.Equal(100, Zones.GCTransferLine.Setpoint);
            Assert.False(Instrument.Valves.CtsResIsoValve);
            Assert.Equal(0, Instrument.Valves.ProportionalValveDAC);
            Assert.False(Instrument.Fans.Fan1);
        }

        [Fact]
        public void A_trap_condition_stage_bakes_both_traps_at_its_temperature_with_the_bake_path_open()
        {
            _Temperatures.Stage1Temperature = 280;
            // A zero duration lets the stage reach "Stage 1 is complete." within Run's 30 s wait.
            _Temperatures.Stage1Duration = 0;

            var process = Run(p => new S01_Stage1BakeOut(_Core, new TrapConditionParameters(_Configuration, p, _Temperatures)));

            Assert.True(process.Result, process.Step?.Error);
            Assert.Equal("Stage 1 is complete.", process.Step.Status);
            Assert.Equal(280, Zones.Trap1.Setpoint);
            Assert.Equal(280, Zones.Trap2.Setpoint);
            // Unlike bake out, this stage leaves the bake path valve open at its end.
            Assert.True(Instrument.Valves.M1BakeOut);
            Assert.False(Instrument.Fans.Fan1);
        }

        [Fact]
        public void The_second_CTS_M1_forward_bake_shows_its_time_against_its_own_stage_2_duration()
        {
            // A stage-2 duration of 0.01 min (0.6 s) ends the step quickly. Because that value is
            // unusual, the "(0.01) min" suffix shows the status counts against this duration and
            // not another.
            var process = Run(p => { var parameters = CtsParameters(p); parameters.Method.M1ForwardBakeStage2Duration = 0.01; return new S20D_M1ForwardBakeOut2(_Core, parameters); });

            Assert.True(process.Result, process.Step?.Error);
            Assert.StartsWith("2) M1 Forward Bake Out", process.Step.Status);
            Assert.EndsWith("(0.01) min", process.Step.Status);
        }

        [Fact]
        public void Valve_calibration_finds_the_trap_valve_stall_and_keeps_its_encoder_voltage()
        {
            // The encoder reads (board - zero) x gain: with the stand-in's board at 0 this zero
            // holds the valve still at a voltage above the 2 V a stall needs.
            Instrument.VoltageSensors.Trap.Zero.SetValue(-3);
            // Waits until the trap encoder reading has followed the new zero, so the step starts
            // from a reading above 2.
            Assert.True(SpinWait.SpinUntil(() => Instrument.VoltageSensors.Trap.Value > 2, 5000));
            // The step writes the stall voltage it finds into this view model. The last assertion
            // reads it back.
            var calibration = new ValvesCalibrationViewModel(_EventAggregator);

            var process = Run(p => new S01M1M2Stall(_Core, new BelraRa.Modules.ValveCalibration.Process.Parameters.ProcessParameters(_Configuration, p, calibration)));

            Assert.True(process.Result, process.Step?.Error);
            // An exact comparison with the live reading holds because the zero set above keeps
            // that reading still.
            Assert.Equal(Instrument.VoltageSensors.Trap.Value, calibration.TrapUpperStallVoltage);
        }

        [Fact]
        public void Valve_calibration_finds_the_loop_valve_inline_stall_on_five_loop_readings_that_do_not_rise_after_the_first()
        {
            // The trap reads above the loop, which would be a falling slope if the two were compared.
            ProcessEvents.Read(Instrument.VoltageSensors.Trap, 3);
            // The loop is held at 2.5 for the whole step, so none of its readings rises after the
            // first.
            ProcessEvents.Read(Instrument.VoltageSensors.Loop, 2.5);
            var calibration = new ValvesCalibrationViewModel(_EventAggregator);
            // Counts every "Finding Inline Stall" status on this test's aggregator. Only this
            // test's process publishes there.
            int moves = 0;
            _EventAggregator.GetEvent<StatusChangedEvent>().Subscribe(e => { if (e.Value == "Finding Inline Stall") moves++; }, true);

            var process = Run(p => new S01InlineStall(_Core, new BelraRa.Modules.ValveCalibration.Process.Parameters.ProcessParameters(_Configuration, p, calibration)));

            Assert.True(process.Result, process.Step?.Error);
            Assert.Equal(6, moves);
            // Compared to 3 decimals because Read only waits until the sensor is within 0.001 of
            // 2.5.
            Assert.Equal(2.5, calibration.LoopUpperStallVoltage, 3);
        }

        [Fact]
        public void The_leak_check_pumps_the_system_down_and_closes_the_vacuum_once_it_is_below_4_psia()
        {
            // Opened first, so the assertions show that the leak check closes it.
            Instrument.Valves.CtsPumpIsoValve = true;

            var process = Run(p => new S00_LeakCheck(_Core, new BelraRa.Modules.LeakCheck.Process.Parameters.ProcessParameters(_Configuration, p)));

            Assert.True(process.Result, process.Step?.Error);
            Assert.False(Instrument.Valves.CtsPumpIsoValve);
            Assert.False(Instrument.Valves.CtsEvacControlValve);
        }

        [Fact]
        public async Task A_flow_rate_opens_the_reservoir_and_steers_the_proportional_valve_until_stopped_then_closes_them()
        {
            // Started directly instead of through Run, because the test has to act while the step
            // is still flowing. Run would block until the step ended or 30 s passed.
            var process = new OneStepProcess(_EventAggregator, p => new S01FlowRate(_Core, new BelraRa.Modules.FlowRate.Process.Parameters.ProcessParameters(_Configuration, p) { FlowRate = 50 }));
            Task run = Task.Run(() => process.Start(null));
            // The ?. short-circuits the whole chain while Step is null, so the condition stays
            // false until the step exists and shows a "Flowing" status.
            Assert.True(SpinWait.SpinUntil(() => process.Step?.Status.StartsWith("Flowing") == true, 15000));

            Assert.True(Instrument.Valves.CtsResIsoValve);
            // Polled because the proportional valve is driven on the step's thread after flowing
            // begins.
            Assert.True(SpinWait.SpinUntil(() => Instrument.Valves.ProportionalValveDAC > 0, 5000));

            // Stop cancels the step. The assertions below show its finish still closes the
            // reservoir valve and zeroes the DAC.
            process.Stop();
            await run.WaitAsync(TimeSpan.FromSeconds(20));

            Assert.False(process.Result);
            Assert.True(process.Step.IsCancelled);
            Assert.False(Instrument.Valves.CtsResIsoValve);
            Assert.Equal(0, Instrument.Valves.ProportionalValveDAC);
        }

        [Fact]
        public async Task A_step_the_operator_skips_ends_skipped_not_errored_so_the_process_goes_on()
        {
            var process = new OneStepProcess(_EventAggregator, p => new S01FlowRate(_Core, new BelraRa.Modules.FlowRate.Process.Parameters.ProcessParameters(_Configuration, p) { FlowRate = 50 }));
            Task run = Task.Run(() => process.Start(null));
            // Skipped during "Stabilizing", before any flow starts.
            Assert.True(SpinWait.SpinUntil(() => process.Step?.Status == "Stabilizing", 10000));

            process.Skip();
            await run.WaitAsync(TimeSpan.FromSeconds(20));

            // A skipped step counts as a passing result, unlike a cancelled one.
            Assert.True(process.Result);
            Assert.True(process.Step.IsSkipped);
            Assert.Equal("Skipping", process.Step.Status);
            Assert.False(Instrument.Valves.CtsResIsoValve);
        }

        [Fact]
        public void A_step_over_its_timeout_ends_errored_and_its_finish_still_closes_the_flow()
        {
            // The timeout is set on the step itself: 0.01 min, that is 0.6 s, far shorter than the
            // flow with default parameters takes.
            var process = Run(p => new S01FlowRate(_Core, new BelraRa.Modules.FlowRate.Process.Parameters.ProcessParameters(_Configuration, p)) { TimeOutMinutes = 0.01 });

            Assert.False(process.Result);
            Assert.True(process.Step.IsTimedOut);
            Assert.Contains("timed out", process.Step.Error);
            // The step's finish runs after the timeout too, closing the reservoir valve.
            Assert.False(Instrument.Valves.CtsResIsoValve);
        }

        [Fact]
        public async Task A_C2_sample_short_of_its_volume_past_its_time_limit_under_continue_on_error_ends_its_step_with_the_sample_errored()
        {
            // The C2 step runs on its own aggregator, on an instrument created as Is7200CtsC2 and
            // on its own core. The finally block tears them down even if an assertion fails.
            var eventAggregator = new EventAggregator();
            var instrument = InstrumentOnStandIns.Create(eventAggregator, E7200Types.Is7200CtsC2);
            var core = new StepCore(eventAggregator, instrument);
            try
            {
                // With continue on error, a sample that misses its time limit marks the sample
                // errored and lets the step pass, as the last two assertions expect.
                _Configuration.IsContinueOnErrorEnabled = true;
                var method = new C2MethodModel();
                method.SetDefaultValues();
                C2Parameters parameters = null;
                // The assignment inside the factory captures the parameters the step was built
                // with, so IsSampleErrored can be checked after the run.
                var process = new OneStepProcess(eventAggregator, p => new BelraRa.Modules.C2.Process.Steps.S09_SampleTrap(core,
                    parameters = new C2Parameters(_Configuration, p) { Method = method, SequenceItem = new SequenceItem { Inlet = InletPositionTypes.One, SampleVolume = 100 } }));
                Task run = Task.Run(() => process.Start(null));
                Assert.True(SpinWait.SpinUntil(() => process.Step?.Status == "Sample Flowing", 15000));

                // The reservoir does not fill, so no sample flows before the time limit passes.
                ProcessEvents.StepStartTime.SetValue(process.Step, process.Step.TimerStartTime - TimeSpan.FromMinutes(301));
                // The start time has just been moved 301 minutes back, so the step's next check
                // finds its time limit already passed and the step ends.
                await run.WaitAsync(TimeSpan.FromSeconds(20));

                Assert.True(parameters.IsSampleErrored);
                Assert.True(process.Result);
            }
            finally
            {
                // Same order as Dispose: the core first, then the instrument it drives.
                core.Dispose();
                instrument.ShutDown();
            }
        }

        /// <summary>
        /// Called inside the factories, so the parameters use the publisher of the process running
        /// the step. Each call builds a fresh default CTS method and an empty sequence item.
        /// </summary>
        private CtsParameters CtsParameters(IProcessStatusPublisher publisher)
        {
            var method = new CtsMethodModel();
            method.SetDefaultValues();
            return new CtsParameters(_Configuration, publisher) { Method = method, SequenceItem = new SequenceItem() };
        }
    }
}
