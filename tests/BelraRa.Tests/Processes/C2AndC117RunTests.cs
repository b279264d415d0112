using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.Common.Modules.StepStatus.Enums;
using Belrador.Common.Modules.StepStatus.Events;
using Belrador.MVVM.Utils.Serialization;
using BelraRa.Data.Enums;
using BelraRa.Data.Models.DataSource;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Methods.Models.C117;
using BelraRa.Modules.Methods.Models.C2;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Modules.C2.Process;
using BelraRa.Modules.Sequence.Process;
using BelraRa.Modules.Sequence.ViewModels;
using BelraRa.Properties;
using BelraRa.Tests.Data;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Processes
{
    /// <summary>
    /// A C2 run and a C117 run of one sequence item (a 100 mL sample on inlet one), each started
    /// from the sequence process as the program's ProcessMap holds it, on the program's Core over
    /// the device stand-ins (Settings.IsTestMode on: the rotary valve moves are taken as done). The
    /// run loads its method from the file the item names and records into the blank database the
    /// tests' App.config points at. The test plays the hardware around the running step (PlayedHardware).
    /// </summary>
    [Collection("Program folders")]
    public sealed class C2AndC117RunTests : IDisposable
    {
        /// <summary>What a run left: the step display's finished steps (group ids), the errors of every process, the sequence's last status.</summary>
        private sealed class Run
        {
            internal SequenceItem Item { get; set; }
            internal string MethodPath { get; set; }
            internal List<string> Finished { get; } = new List<string>();
            internal List<string> Errors { get; } = new List<string>();
            internal string LastStatus { get; set; }
        }

        private readonly string _Recorded = Path.Combine(Directory.GetCurrentDirectory(), "RecordedRuns.db");

        public C2AndC117RunTests()
        {
            Settings.Default.IsTestMode = true;
            File.Copy(BlankDatabase.BlankFile, _Recorded, true);
        }

        public void Dispose()
        {
            Settings.Default.IsTestMode = false;
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            File.Delete(_Recorded);
        }

        [Fact]
        public async Task A_C2_run_walks_its_steps_in_order_records_its_header_method_and_steps_and_the_sequence_finishes()
        {
            var run = await RunOneItem(E7200Types.Is7200CtsC2, c => c.InletTwoValue = InletTypes.E7032, "Run.CTSC2", C2Method());

            // 3 is the M1 cool and the M2 flush, 5 the C2 trap cool, 8 the transfer line and sample
            // flushes, A the M1 to M2 transfer (its group), 13F the water trap preheat and desorb, 13G
            // the transfer and its stop, 13 the transfer group the GC wait closes, 15 the C2F and M2
            // preheats, 20 both bake-outs.
            Assert.Equal(new[] { "1", "2", "3", "3", "5", "8", "8", "9", "12A", "12B", "12C", "A", "13B", "13C", "13D", "13E", "13F", "13F",
                "13G", "13G", "13", "14", "15", "15", "16", "17", "19", "20", "20", "21" }, run.Finished);
            // Each step run with the call-back that records its end-of-step data; not the transfer
            // line flush, the M1 preflush and cool purge (run without it), nor the M2 flush and the
            // C2 trap cool (they record none).
            AssertRecorded(run, "1,2,3,8B,9,12C,13A,13B,13C,13D,13E,13E1,13F,13G,13H,14,14B,15,16,17,19,20A,20B,21");
            // The M1 to M2 transfer to the method's volume.
            var m1m2 = new QAQCDataSource(BlankDatabase.ConnectionStringOf(_Recorded)).GetFlowDictionary(1)[FlowTypes.M1M2];
            Assert.Equal(("13A", 50.0), (m1m2.Step, m1m2.VolumeSetpoint.Value));
            Assert.True(m1m2.Volume >= 50);
        }

        [Fact]
        public async Task A_C117_run_walks_its_steps_in_order_records_its_header_method_and_steps_and_the_sequence_finishes()
        {
            var run = await RunOneItem(E7200Types.Is7200CtsC117, null, "Run.CTSC117", C117Method());

            // 3 is the M1 cool, the M2 and PCS flushes and the C2-C/M2 evacuation, 5 the C2 trap
            // cool, 15 the air preflush and purge, 16 the PCS delay, 17 the M2 preheat and the
            // injection, 19 the five bake-out steps after it.
            Assert.Equal(new[] { "1", "2", "3", "3", "3", "3", "5", "8", "8", "9", "12A", "12B", "12C", "13B", "13E", "13G", "13", "14",
                "15", "15", "16A", "16B", "16", "17", "17", "19", "19", "19", "19", "19", "20", "21" }, run.Finished);
            AssertRecorded(run, "1,2,3A,3C,3D,5C,8B,9,12C,13B,13E,13G,14,15A,15B,16A,16B,16C,17A,17B,19A,19B,19C,19D,19E,20,21");
        }

        /// <summary>
        /// The C2 run needs a 7032 on inlet one or two and the C117 run refuses one: either run
        /// on the other configuration publishes its error, runs no step and records nothing, and
        /// the sequence ends cancelled.
        /// </summary>
        [Fact]
        public async Task A_C2_run_without_a_7032_inlet_and_a_C117_run_with_one_are_refused_before_any_step()
        {
            var runs = new[]
            {
                ("C2Process", await RunOneItem(E7200Types.Is7200CtsC2, null, "Run.CTSC2", C2Method())),
                ("C117Process", await RunOneItem(E7200Types.Is7200CtsC117, c => c.InletTwoValue = InletTypes.E7032, "Run.CTSC117", C117Method())),
            };

            foreach (var (name, run) in runs)
            {
                Assert.Equal(new[] { name + ": Invalid Inlet Configuration." }, run.Errors);
                Assert.Empty(run.Finished);
                Assert.Equal(SequenceStatus.Canceled, run.Item.Status);
                Assert.Null(run.Item.EndTime);
                Assert.Equal("Process canceled", run.LastStatus);
                Assert.Empty(new QAQCDataSource(BlankDatabase.ConnectionStringOf(_Recorded)).GetEvent(1));
            }
        }

        /// <summary>
        /// Real time on, inlet one a 7032: the day's schedule of the sequence tab's real-time
        /// screen, a saved C2 method on both its templates, the next two rows moved a few minutes
        /// ahead. The sequence picks the nearer, waits for its time (RealTimeWait), then runs its
        /// C2 run; the operator stops the sequence once that run has begun.
        /// </summary>
        [Fact]
        public async Task In_real_time_the_next_scheduled_row_waits_for_its_time_and_then_its_C2_run_begins()
        {
            var eventAggregator = new EventAggregator();
            // A sampling and an evacuation of half a minute each: a row two minutes ahead is due at once.
            var core = InstrumentOnStandIns.CreateCore(eventAggregator, E7200Types.Is7200CtsC2, c =>
            {
                c.InletOneValue = InletTypes.E7032;
                c.IsRealTimeEnabled = true;
                c.RTSamplingDuration = 0.5;
                c.RTEvacPreFlushDuration = 0.5;
            });
            var instrument = InstrumentOnStandIns.InstrumentOf(core);
            var methodPath = Path.Combine(Paths.Current.Methods, "RealTime.CTSC2");
            try
            {
                var events = new ProcessEvents(eventAggregator);
                var finished = new List<string>();
                eventAggregator.GetEvent<StepChangedEvent>().Subscribe(e => { lock (finished) if (e.Status == StepStatusTypes.Finished) finished.Add(e.Id); }, true);
                StandInDevices.Board(instrument.Instrument7200, 4).Write("GCIn2", 1);
                new BelradorFileSerializationHelper().Serialize(methodPath, C2Method());
                var schedule = new TabSequenceViewModel(eventAggregator, core.SequenceViewModel, core.ConfigurationViewModel).RealTimeScheduleViewModel;
                schedule.SampleRunTemplate.MethodName = methodPath;
                schedule.CalStandardRunTemplate.MethodName = methodPath;
                var rows = core.SequenceViewModel.Collection;
                var now = DateTime.Now;
                var minute = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
                rows[0].RealTime = minute.AddMinutes(2);
                rows[1].RealTime = minute.AddMinutes(3);

                var process = core.ProcessMap.GetProcess<SequenceProcess>(ProcessType.Sequence);
                await new PlayedHardware(instrument).Run(process, TimeSpan.FromSeconds(30), () => { lock (finished) return finished.Contains("1"); });

                Assert.Contains(events.Walk(process, s => s), s => s.EndsWith("until next run."));
                Assert.Empty(events.Errors(nameof(C2Process)));
                Assert.NotNull(rows[0].StartTime);
                Assert.Null(rows[1].StartTime);
                Assert.Equal(methodPath, new QAQCDataSource(BlankDatabase.ConnectionStringOf(_Recorded)).GetHeader(1).MethodName);
            }
            finally
            {
                core.Dispose();
                instrument.ShutDown();
                File.Delete(methodPath);
            }
        }

        [Fact]
        public void With_real_time_off_a_real_time_duration_changed_on_the_sequence_tab_leaves_the_single_can_rows()
        {
            var eventAggregator = new EventAggregator();
            var core = InstrumentOnStandIns.CreateCore(eventAggregator);
            try
            {
                var rows = core.SequenceViewModel.Collection;
                var singleCanRows = rows.ToList();
                var wizard = new TabSequenceViewModel(eventAggregator, core.SequenceViewModel, core.ConfigurationViewModel).RealTimeScheduleViewModel.RealTimeScheduleWizardViewModel;

                wizard.RTSamplingDuration = 2;

                Assert.True(SpinWait.SpinUntil(() => !core.ConfigurationViewModel.SaveDefaultCommand.IsBusy, 5000));
                Assert.Equal(singleCanRows, rows);
            }
            finally
            {
                core.Dispose();
                InstrumentOnStandIns.InstrumentOf(core).ShutDown();
            }
        }

        /// <summary>
        /// The default C2 method with trap temperatures in the ranges a method file must hold to
        /// load (the model's defaults are not), short enough to run at once: no sweep/purge gas
        /// flush (its flow would add seconds), a 1 min injection and
        /// bake-out (PlayedHardware moves their clocks past), no post-injection delay.
        /// </summary>
        private static C2MethodModel C2Method()
        {
            var method = new C2MethodModel();
            method.SetDefaultValues();
            method.Trap1TrappingTemperature = 35;
            method.Trap1PreheatTemperature = 40;
            method.Trap1DesorbTemperature = 200;
            method.Trap2TrappingTemperature = 35;
            method.Trap2M1M2Temperature = 35;
            method.Trap2PreheatTemperature = 40;
            method.Trap2DesorbTemperature = 210;
            method.FlushVolume = 0;
            method.InjectionDuration = 1;
            method.M2BakeOutDuration = 1;
            method.PostInjectDelayDuration = 0;
            return method;
        }

        /// <summary>
        /// The default C117 method, as short: no sweep/purge gas flush and no M1 to M2 transfer,
        /// an injection of under a second (it counts from the item's inject time, not the step's
        /// clock), a 1 min M1/C2 forward bake, no post-injection delay.
        /// </summary>
        private static C117MethodModel C117Method()
        {
            var method = new C117MethodModel();
            method.SetDefaultValues();
            method.FlushVolume = 0;
            method.M1M2Volume = 0;
            method.InjectionDuration = 0.01;
            method.M1C2ForwardBakeOutDuration = 1;
            method.PostInjectDelayDuration = 0;
            return method;
        }

        /// <summary>
        /// The item, queued as the only one with the method saved under the given file name,
        /// run by the sequence process until it ends.
        /// </summary>
        private async Task<Run> RunOneItem<TMethod>(E7200Types type, Action<ConfigurationViewModel> change, string methodFile, TMethod method)
        {
            var run = new Run { MethodPath = Path.Combine(Paths.Current.Methods, methodFile) };
            var eventAggregator = new EventAggregator();
            var core = InstrumentOnStandIns.CreateCore(eventAggregator, type, change);
            var instrument = InstrumentOnStandIns.InstrumentOf(core);
            try
            {
                var events = new ProcessEvents(eventAggregator);
                eventAggregator.GetEvent<StepChangedEvent>().Subscribe(e => { lock (run.Finished) if (e.Status == StepStatusTypes.Finished) run.Finished.Add(e.Id); }, true);
                eventAggregator.GetEvent<ErrorChangedEvent>().Subscribe(e => { lock (run.Errors) if (!string.IsNullOrEmpty(e.Value)) run.Errors.Add(e.Filter + ": " + e.Value); }, true);
                // The GC's ready contact (GCIn2 of the 7200's board 4) is closed.
                StandInDevices.Board(instrument.Instrument7200, 4).Write("GCIn2", 1);
                new BelradorFileSerializationHelper().Serialize(run.MethodPath, method);

                var item = run.Item = core.SequenceViewModel.Collection.First();
                item.Name = "Can 7";
                item.MethodName = run.MethodPath;
                item.Inlet = InletPositionTypes.One;
                item.SampleVolume = 100;
                item.Status = SequenceStatus.Queued;

                var process = core.ProcessMap.GetProcess<SequenceProcess>(ProcessType.Sequence);
                await new PlayedHardware(instrument).Run(process, TimeSpan.FromSeconds(40));
                run.LastStatus = events.LastStatus(process);
                return run;
            }
            finally
            {
                core.Dispose();
                instrument.ShutDown();
                File.Delete(run.MethodPath);
            }
        }

        /// <summary>
        /// The run ended done with no error from any process, the sequence finished, and the
        /// database holds the run's header (the first in the blank database) with its method,
        /// a row of data of each step it records, and the sample's flow to its volume.
        /// </summary>
        private void AssertRecorded(Run run, string recordedSteps)
        {
            Assert.Empty(run.Errors);
            Assert.Equal("Sequence finished", run.LastStatus);
            Assert.NotNull(run.Item.EndTime);
            var data = new QAQCDataSource(BlankDatabase.ConnectionStringOf(_Recorded));
            var header = data.GetHeader(1);
            Assert.Equal("Can 7", header.SampleName);
            Assert.Equal(run.MethodPath, header.MethodName);
            Assert.Equal(run.Item.InjectTime.Value, header.InjectTime.Value, TimeSpan.FromSeconds(1));
            Assert.Equal("0", data.GetMethodDictionary(1)["PostInjectDelayDuration"]);
            Assert.Equal(recordedSteps, string.Join(",", data.GetEvent(1).Select(e => e.Step)));
            var sample = data.GetFlowDictionary(1)[FlowTypes.Sample];
            Assert.Equal(("9", 100.0), (sample.Step, sample.VolumeSetpoint.Value));
            Assert.True(sample.Volume >= 100);
        }
    }
}
