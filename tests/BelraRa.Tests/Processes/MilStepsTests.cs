using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.Common.Modules.StepStatus.Enums;
using Belrador.Common.Modules.StepStatus.Events;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core;
using BelraRa.Modules.Methods.ViewModels.Mil;
using BelraRa.Modules.Mil.Process.Steps;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Modules.Sequence.Process;
using BelraRa.Properties;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;
using static Belrador.Common.Globalization.Dictionaries.MessageDictionary;

namespace BelraRa.Tests.Processes
{
    /// <summary>
    /// A MIL run of one sequence row (a MIL method file, a vial of tray A on the 7650 of inlet one),
    /// started from the sequence process as ProcessMap holds it, on the core over the device
    /// stand-ins: the sequence homes the robot and hands the row to MilProcess, which runs S01 to S13.
    /// MilProcess records nothing in the database.
    /// </summary>
    [Collection("Program folders")]
    public sealed class MilStepsTests : IDisposable
    {
        private readonly EventAggregator _EventAggregator = new EventAggregator();
        private readonly ProcessEvents _Events;
        private readonly Core _Core;
        private readonly SequenceItem _Item;
        private readonly string _MethodPath = Path.Combine(Paths.Current.Methods, "MilStepsTests.MIL");

        /// <summary>The steps of the MIL run that finished, in order.</summary>
        private readonly List<string> _Finished = new List<string>();

        /// <summary>Loop, sample and pressurize valves of the 7650 and the GC start, as each step left them.</summary>
        private readonly Dictionary<string, (bool Loop, bool Sample, bool Pressurize, bool GCStart)> _LeftAfter = new Dictionary<string, (bool, bool, bool, bool)>();

        /// <summary>The zone setpoints of the 7650 and the 7200 as the heat-up step left them (the run ends at the idle setpoints).</summary>
        private double[] _HeatedTo;

        public MilStepsTests()
        {
            Settings.Default.IsTestMode = true;
            _Events = new ProcessEvents(_EventAggregator);
            // S08 goes on once the gripper's Z reads above 800; the 7650's robot reads Z as the
            // depth it lowered the gripper to (0 when raised), so the vials' depth is set above it.
            _Core = InstrumentOnStandIns.CreateCore(_EventAggregator, change: c =>
            {
                c.InletOneValue = InletTypes.E7650;
                c.TrayA = TrayOptions.LT115_086;
                c.ZAxis20ml = 2000;
            });
            // The GC's ready contact (GCIn2 of the 7200's board 4) is closed.
            StandInDevices.Board(Instrument.Instrument7200, 4).Write("GCIn2", 1);

            // The method with no timed phases (flush, flush delay, GC start delay, injection).
            var method = new MilMethodViewModel();
            method.LoadDefaultFile();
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
            Assert.True(method.SaveToPath(_MethodPath));

            _Item = _Core.SequenceViewModel.Collection.First();
            _Item.MethodName = _MethodPath;
            _Item.Tray = TrayTypes.A;

            var valves = Instrument.Instrument7650.Valves;
            _EventAggregator.GetEvent<StepChangedEvent>().Subscribe(e =>
            {
                if (e.Status != StepStatusTypes.Finished || e.Id == "0")
                    return;
                _Finished.Add(e.Id);
                _LeftAfter[e.Id] = (valves.LoopValve, valves.Sample, valves.Pressurize, Instrument.Instrument7200.GCReady.GCStartB);
                if (e.Id == "1")
                {
                    var zones = Instrument.Instrument7650.TemperatureZones;
                    var zones7200 = Instrument.Instrument7200.TemperatureZones;
                    _HeatedTo = new[] { zones.Gripper.Setpoint, zones.TransferLine.Setpoint, zones.TransferLineTo7200.Setpoint, zones.Loop.Setpoint,
                        zones.Junction.Setpoint, zones7200.FrontRotary.Setpoint, zones7200.BackRotary.Setpoint, zones7200.GCTransferLine.Setpoint };
                }
            }, true);
        }

        public void Dispose()
        {
            Instrument.ShutDown();
            _Core.Dispose();
            File.Delete(_MethodPath);
            Settings.Default.IsTestMode = false;
        }

        private BelraRa.Models.Instruments.Instrument Instrument => InstrumentOnStandIns.InstrumentOf(_Core);

        /// <summary>The waits of fixed length the steps count in their ticks.</summary>
        private static readonly string[] FixedWaits = { "Equilibrating to Atmosphere", "Pre Bake Out", "Bake Out Loop" };

        private static readonly FieldInfo SubProcess = typeof(ProcessBase).GetField("_SubProcess", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Queues the row at the vial and runs the sequence, playing the clock of the MIL step
        /// forward past its fixed waits (3 s to settle, 1 min before the bake-out, at least 2 min
        /// of bake-out): each time the step noted in the last minute (its start, the start of a
        /// wait) is moved back 3 min 10 s. Returns the sequence process and the MIL run it started.
        /// </summary>
        private (SequenceProcess Sequence, ProcessBase Mil) Run(string position)
        {
            _Item.Position = position;
            _Item.Status = SequenceStatus.Queued;
            var sequence = _Core.ProcessMap.GetProcess<SequenceProcess>(ProcessType.Sequence);
            var task = Task.Run(() => sequence.Start(null));
            var fields = typeof(S08).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(DateTime?))
                .Append(ProcessEvents.StepStartTime);
            ProcessBase mil = null;
            var deadline = DateTime.Now.AddSeconds(30);
            while (!task.Wait(50) && DateTime.Now < deadline)
            {
                mil = (ProcessBase)SubProcess.GetValue(sequence) ?? mil;
                var step = mil == null ? null : ProcessEvents.RunningStep(mil);
                if (step == null || !FixedWaits.Any(w => step.Status.StartsWith(w)))
                    continue;
                foreach (var field in fields.Where(f => f.DeclaringType.IsInstanceOfType(step)))
                {
                    if (field.GetValue(step) is DateTime noted && DateTime.Now - noted < TimeSpan.FromMinutes(1))
                        field.SetValue(step, noted - new TimeSpan(0, 3, 10));
                }
            }
            Assert.True(task.IsCompleted);
            Assert.NotNull(mil);
            return (sequence, mil);
        }

        [Fact]
        public void A_MIL_row_of_the_sequence_heats_the_zones_injects_the_loop_bakes_it_out_and_ends_completed_with_its_steps_in_order()
        {
            var started = DateTime.Now;

            var (sequence, mil) = Run("1");

            Assert.Equal(Enumerable.Range(1, 13).Select(i => i.ToString()), _Finished);
            Assert.Empty(_Events.Errors(mil));
            Assert.Equal(SequenceStatus.Completed, _Item.Status);
            Assert.InRange(_Item.InjectTime.Value, started, _Item.EndTime.Value);
            Assert.Equal(GetMessage(Messages.FinishedSequence), _Events.LastStatus(sequence));
            Assert.False(_Core.SequenceViewModel.IsRunInProgress);
            // S01 heats the gripper, the transfer lines, the loop valve block, the junction, the
            // rotary valves and the GC transfer line to the method's temperatures.
            Assert.Equal(new[] { 90.0, 110, 110, 120, 60, 70, 75, 130 }, _HeatedTo);
            // With no focuser S08 switches the loop to inject and starts the GC, S10 stops it, S11
            // switches the loop back and opens sample and pressurize, S12 closes them after the bake-out.
            Assert.Equal((true, false, false, true), _LeftAfter["8"]);
            Assert.Equal((true, false, false, false), _LeftAfter["10"]);
            Assert.Equal((false, true, true, false), _LeftAfter["11"]);
            Assert.Equal((false, false, false, false), _LeftAfter["13"]);
        }

        [Fact]
        public void A_vial_the_tray_has_not_got_ends_the_run_at_the_robot_move_with_its_error_and_the_row_cancelled()
        {
            var (sequence, mil) = Run("200");

            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, _Finished);
            Assert.StartsWith("6) Error: Tray LT115_086 has positions 1 to ", _Item.Error);
            Assert.Equal(new[] { _Item.Error }, _Events.Errors(mil));
            Assert.Equal(SequenceStatus.Canceled, _Item.Status);
            Assert.Equal(GetMessage(Messages.CanceledProcess), _Events.LastStatus(sequence));
            Assert.False(Instrument.Instrument7650.Valves.LoopValve);
            Assert.False(Instrument.Instrument7200.GCReady.GCStartB);
            Assert.Null(_Item.InjectTime);
        }
    }
}
