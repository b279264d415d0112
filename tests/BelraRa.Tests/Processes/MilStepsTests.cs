using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Timers;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Methods.Models.Mil;
using BelraRa.Modules.Mil.Process.Parameters;
using BelraRa.Modules.Mil.Process.Steps;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Modules.Temperatures.Models;
using BelraRa.Properties;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Processes
{
    /// <summary>
    /// The steps of a MIL run (MilProcess, whose PerformProcess builds a WPF configuration view
    /// model), built as MilProcess.CreateParameters builds them (default configuration with a 7650
    /// on inlet one, a MIL method, the temperatures, a sequence item) and run in MilProcess's
    /// order on the instrument with the device stand-ins.
    /// </summary>
    [Collection("Program folders")]
    public sealed class MilStepsTests : IDisposable
    {
        /// <summary>S01 to S13 as MilProcess runs them: each through PerformWork while none failed.</summary>
        private sealed class MilRun : ProcessBase
        {
            private readonly StepCore _Core;

            internal MilRun(IEventAggregator eventAggregator, StepCore core, Func<IProcessStatusPublisher, MilParameters> createParameters)
                : base(eventAggregator)
            {
                _Core = core;
                Parameters = createParameters(ProcessStatusPublisher);
            }

            internal MilParameters Parameters { get; }

            /// <summary>The steps that ended done, in order.</summary>
            internal List<string> Done { get; } = new List<string>();

            /// <summary>Loop, sample and pressurize valves of the 7650 and the GC start, as each step left them.</summary>
            internal Dictionary<string, (bool Loop, bool Sample, bool Pressurize, bool GCStart)> LeftAfter { get; } = new Dictionary<string, (bool, bool, bool, bool)>();

            internal TimerBase Step { get; private set; }

            protected override bool PerformProcess(object arg)
            {
                var steps = new Func<TimerBase>[]
                {
                    () => new S01(_Core, Parameters), () => new S02(_Core, Parameters), () => new S03(_Core, Parameters),
                    () => new S04(_Core, Parameters), () => new S05(_Core, Parameters), () => new S06(_Core, Parameters),
                    () => new S07_Pressurize(_Core, Parameters), () => new S08(_Core, Parameters), () => new S09(_Core, Parameters),
                    () => new S10(_Core, Parameters), () => new S11(_Core, Parameters), () => new S12(_Core, Parameters),
                    () => new S13(_Core, Parameters),
                };
                var valves = _Core.TheInstrument.Instrument7650.Valves;
                foreach (var create in steps)
                {
                    Step = create();
                    if (!PerformWork(Step, o => LeftAfter[Step.UniqueId] =
                        (valves.LoopValve, valves.Sample, valves.Pressurize, _Core.TheInstrument.Instrument7200.GCReady.GCStartB)))
                        return true;
                    Done.Add(Step.UniqueId);
                }
                return false;
            }
        }

        private readonly EventAggregator _EventAggregator = new EventAggregator();
        private readonly StepCore _Core;
        private readonly ConfigurationModel _Configuration;

        public MilStepsTests()
        {
            Settings.Default.IsTestMode = true;
            // S08 goes on once the gripper's Z reads above 800; the 7650's robot reads Z as the
            // depth it lowered the gripper to (0 when raised), so the vials' depth is set above it.
            _Core = new StepCore(_EventAggregator, InstrumentOnStandIns.Create(_EventAggregator, change: c =>
            {
                c.InletOneValue = InletTypes.E7650;
                c.TrayA = TrayOptions.LT115_086;
                c.ZAxis20ml = 2000;
            }));
            var configuration = new ConfigurationViewModel(_EventAggregator);
            configuration.LoadDefaultFile();
            _Configuration = configuration.ShallowCloneOfUnderLyingModel();
            // The GC's ready contact (GCIn2 of the 7200's board 4) is closed.
            StandInDevices.Board(Instrument.Instrument7200, 4).Write("GCIn2", 1);
        }

        public void Dispose()
        {
            Instrument.ShutDown();
            _Core.Dispose();
            Settings.Default.IsTestMode = false;
        }

        private BelraRa.Models.Instruments.Instrument Instrument => _Core.TheInstrument;

        /// <summary>
        /// The method with its defaults and no timed phases (flush, flush delay, GC start delay,
        /// injection), the temperatures and a sample of vial A1 on inlet one.
        /// </summary>
        private MilParameters Parameters(IProcessStatusPublisher publisher, string position)
        {
            var method = new MilMethodModel();
            method.SetDefaultValues();
            method.FlushDuration = 0;
            method.DelayFlushDuration = 0;
            method.GCStartDelayDuration = 0;
            method.InjectDuration = 0;
            method.GripperTemperature = 90;
            method.TransferLineTemperature = 110;
            method.LoopValveBlockTemperature = 120;
            method.JunctionBlockTemperature = 60;
            method.FrontRotaryTemperature = 70;
            method.BackRotaryTemperature = 75;
            method.GCTransferLineTemperature = 130;
            var temperatures = new TemperaturesModel();
            temperatures.SetDefaultValues();
            var item = new SequenceItem { Inlet = InletPositionTypes.One, Tray = TrayTypes.A, Position = position, SampleVolume = 100, MethodName = "Default.MIL" };
            return new MilParameters(_Configuration, publisher) { Method = method, Temperatures = temperatures, SequenceItem = item };
        }

        /// <summary>The waits of fixed length the steps count in their ticks.</summary>
        private static readonly string[] FixedWaits = { "Equilibrating to Atmosphere", "Pre Bake Out", "Bake Out Loop" };

        /// <summary>
        /// Runs the steps, playing the clock of a step forward past its fixed waits (3 s to settle,
        /// 1 min before the bake-out, at least 2 min of bake-out): each time the step noted in the
        /// last minute (its start, the start of a wait) is moved back 3 min 10 s.
        /// </summary>
        private MilRun Run(string position = "1")
        {
            var run = new MilRun(_EventAggregator, _Core, p => Parameters(p, position));
            var task = Task.Run(() => run.Start(null));
            var fields = typeof(S08).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(DateTime?))
                .Append(ProcessEvents.StepStartTime);
            var deadline = DateTime.Now.AddSeconds(30);
            while (!task.Wait(50) && DateTime.Now < deadline)
            {
                var step = run.Step;
                if (step == null || !FixedWaits.Any(w => step.Status.StartsWith(w)))
                    continue;
                foreach (var field in fields.Where(f => f.DeclaringType.IsInstanceOfType(step)))
                {
                    if (field.GetValue(step) is DateTime noted && DateTime.Now - noted < TimeSpan.FromMinutes(1))
                        field.SetValue(step, noted - new TimeSpan(0, 3, 10));
                }
            }
            Assert.True(task.IsCompleted);
            return run;
        }

        [Fact]
        public void The_MIL_steps_heat_the_zones_inject_the_loop_bake_it_out_and_end_done_in_order()
        {
            var started = DateTime.Now;

            var run = Run();

            Assert.Equal(Enumerable.Range(1, 13).Select(i => i.ToString()), run.Done);
            var method = run.Parameters.Method;
            var zones = Instrument.Instrument7650.TemperatureZones;
            Assert.Equal(method.GripperTemperature, zones.Gripper.Setpoint);
            Assert.Equal(method.TransferLineTemperature, zones.TransferLine.Setpoint);
            Assert.Equal(method.TransferLineTemperature, zones.TransferLineTo7200.Setpoint);
            Assert.Equal(method.LoopValveBlockTemperature, zones.Loop.Setpoint);
            Assert.Equal(method.JunctionBlockTemperature, zones.Junction.Setpoint);
            Assert.Equal(method.FrontRotaryTemperature, Instrument.Instrument7200.TemperatureZones.FrontRotary.Setpoint);
            Assert.Equal(method.BackRotaryTemperature, Instrument.Instrument7200.TemperatureZones.BackRotary.Setpoint);
            Assert.Equal(method.GCTransferLineTemperature, Instrument.Instrument7200.TemperatureZones.GCTransferLine.Setpoint);
            // With no focuser S08 switches the loop to inject and starts the GC, S10 stops it, S11
            // switches the loop back and opens sample and pressurize, S12 closes them after the bake-out.
            Assert.Equal((true, false, false, true), run.LeftAfter["8"]);
            Assert.Equal((true, false, false, false), run.LeftAfter["10"]);
            Assert.Equal((false, true, true, false), run.LeftAfter["11"]);
            Assert.Equal((false, false, false, false), run.LeftAfter["13"]);
            Assert.InRange(run.Parameters.SequenceItem.InjectTime.Value, started, DateTime.Now);
        }

        [Fact]
        public void A_vial_the_tray_has_not_got_ends_the_run_at_the_robot_move_with_its_error_and_no_later_step_runs()
        {
            var run = Run("200");

            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, run.Done);
            Assert.Equal("6", run.Step.UniqueId);
            Assert.StartsWith("6) Error: Tray LT115_086 has positions 1 to ", run.Step.Error);
            Assert.False(Instrument.Instrument7650.Valves.LoopValve);
            Assert.False(Instrument.Instrument7200.GCReady.GCStartB);
            Assert.Null(run.Parameters.SequenceItem.InjectTime);
        }
    }
}
