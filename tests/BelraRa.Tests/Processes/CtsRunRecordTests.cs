using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.Common.Modules.StepStatus.Enums;
using Belrador.Common.Modules.StepStatus.Events;
using BelraRa.Data;
using BelraRa.Data.Enums;
using BelraRa.Data.Models.DataSource;
using BelraRa.Data.Models.Reports.QAQCs;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Modules.Cts.Process;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.Cts.Process.ViewModels;
using BelraRa.Modules.Methods.ViewModels.Cts;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Modules.Sequence.Process;
using BelraRa.Properties;
using BelraRa.Views.Tabs.Sequence;
using BelraRa.Tests.Data;
using BelraRa.Tests.Diagnostics;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Processes
{
    /// <summary>
    /// A CTS run of one sequence item as the program runs it: the row queued on the program's Core
    /// over the device stand-ins (Settings.IsTestMode on: the rotary valve moves are taken as done),
    /// started from the sequence process ProcessMap holds, which hands it to CtsProcess. The test
    /// plays the hardware around the running step (PlayedHardware) and reads back what the run recorded.
    /// </summary>
    [Collection("Program folders")]
    public sealed class CtsRunRecordTests : IDisposable
    {
        private readonly string _Recorded = Path.Combine(Directory.GetCurrentDirectory(), "RecordedRuns.db");

        public CtsRunRecordTests()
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

        /// <summary>The default method, with no delay after the injection, saved as a row's method file.</summary>
        private static void SaveMethod(string methodPath)
        {
            var methodFile = new CtsMethodViewModel();
            methodFile.LoadDefaultFile();
            methodFile.PostInjectDelayDuration = 0;
            Assert.True(methodFile.SaveToPath(methodPath));
        }

        /// <summary>
        /// A sample with internal standard and no calibration standard, with no row queued after it
        /// (so no next sample is flushed ahead), on a method with M1 to M2 transfer and no
        /// small-volume C2 analysis.
        /// </summary>
        [Fact]
        public async Task A_queued_CTS_row_run_by_the_sequence_walks_its_steps_in_order_and_records_its_header_method_and_each_steps_data()
        {
            var eventAggregator = new EventAggregator();
            var core = InstrumentOnStandIns.CreateCore(eventAggregator);
            var instrument = InstrumentOnStandIns.InstrumentOf(core);
            var methodPath = Paths.Current.Methods + "Can.CTS";
            try
            {
                var events = new ProcessEvents(eventAggregator);
                // The GC's ready contact (GCIn2 of the 7200's board 4) is closed.
                StandInDevices.Board(instrument.Instrument7200, 4).Write("GCIn2", 1);
                // DACs learned on an earlier run.
                core.CoreParameters.IntStdDAC = 201;
                core.CoreParameters.HeliumDAC = 202;
                SaveMethod(methodPath);
                var item = core.SequenceViewModel.Collection.First();
                item.Name = "Can 7";
                item.MethodName = methodPath;
                item.Inlet = InletPositionTypes.One;
                item.Position = "1";
                item.SampleVolume = 100;
                item.IntStdVolume = 50;
                item.CalStdVolume = 0;
                item.Status = SequenceStatus.Queued;
                Assert.Equal(1, core.SequenceViewModel.ItemsToComplete);

                var process = core.ProcessMap.GetProcess<SequenceProcess>(ProcessType.Sequence);
                var run = new PlayedHardware(instrument).Run(process, TimeSpan.FromSeconds(90));
                // The steps in the order they ran (each runs at least one 500 ms tick).
                var walked = new List<string>();
                var watch = Task.Run(async () =>
                {
                    while (!run.IsCompleted)
                    {
                        if (ProcessEvents.RunningStepOrSubProcessStep(process) is StepBase step && walked.LastOrDefault() != step.UniqueId)
                            walked.Add(step.UniqueId);
                        await Task.Delay(10);
                    }
                });
                await run;
                await watch;

                Assert.Equal(new[] { "1", "2", "3", "3B", "3C", "4", "5", "5B", "8A", "8B", "9", "10", "11", "12A", "12C", "12D", "12E", "13A",
                    "14A", "14B", "14C", "15", "16", "17", "19", "20A", "20B", "20C", "20D", "21" }, walked);
                Assert.Empty(events.Errors(process));
                Assert.Empty(events.Errors(nameof(CtsProcess)));
                Assert.Equal(SequenceStatus.Complete, item.Status);
                Assert.Equal(0, core.SequenceViewModel.ItemsToComplete);
                Assert.NotNull(item.EndTime);
                Assert.False(core.SequenceViewModel.IsRunInProgress);

                var connectionString = BlankDatabase.ConnectionStringOf(_Recorded);
                long headerId;
                using (var context = new BelraRaSQL2019Entities(connectionString))
                    headerId = context.Headers.Single().HeaderId;
                var data = new QAQCDataSource(connectionString);
                var header = data.GetHeader(headerId);
                Assert.Equal("Can 7", header.SampleName);
                Assert.Equal(methodPath, header.MethodName);
                Assert.Equal(item.InjectTime.Value, header.InjectTime.Value, TimeSpan.FromSeconds(1));
                var method = new CtsMethodViewModel();
                Assert.True(method.LoadFromPath(methodPath));
                Assert.Equal(method.Trap1TrappingTemperature.ToString(), data.GetMethodDictionary(headerId)["Trap1TrappingTemperature"]);
                // Each step run with the callback and ending with its end-of-step data holds a
                // row of zone temperatures, of rotary valve positions and an event; not the transfer
                // line flush, the M1 preflush, the air/water evacuation and the cool purge (run
                // without it), nor the internal standard bleed (it records no end-of-step data).
                var recorded = walked.Except(new[] { "8A", "12A", "12C", "12D", "5B" }).ToArray();
                var zones = data.GetZoneTemperature(headerId);
                Assert.Equal(recorded, zones.Select(z => z.Step));
                Assert.Equal(recorded, data.GetRotaryValvePosition(headerId).Select(r => r.Step));
                Assert.Equal(recorded, data.GetEvent(headerId).Select(e => e.Step));
                Assert.Equal(method.Trap1TrappingTemperature, zones.Single(z => z.Step == "1").M1Setpoint);
                Assert.Equal(method.Trap1PreheatTemperature, zones.Single(z => z.Step == "12E").M1);
                // The QA/QC report's M1 preheat row shows that step's trap 1 temperatures.
                Assert.Equal($"{method.Trap1PreheatTemperature} ({method.Trap1PreheatTemperature})",
                    new CTSQAQCReportModel(connectionString).GetQAQCReport(headerId).ReportParameters["M1Preheat"].Value);
                Assert.Equal(method.Trap2PreheatTemperature, zones.Single(z => z.Step == "16").M2);
                Assert.Equal(method.Trap2DesorbTemperature, zones.Single(z => z.Step == "17").M2Setpoint);
                // The flows of the internal standard, the sample, the sweep/purge gas and the M1 to M2
                // transfer, each to its volume at the rate it flowed; the DACs the core held seeded the internal standard and
                // helium flows, and the DACs those flows ended with are the core's for the next run.
                var flows = data.GetFlowDictionary(headerId);
                Assert.Equal(new[] { ("5", 50.0), ("9", 100.0), ("11", method.FlushVolume), ("13A", method.M1M2Volume) },
                    new[] { FlowTypes.InternalStandard, FlowTypes.Sample, FlowTypes.Flush, FlowTypes.M1M2 }.Select(t => (flows[t].Step, flows[t].VolumeSetpoint.Value)));
                Assert.All(flows.Values, f => Assert.True(f.Volume >= f.VolumeSetpoint && f.FlowRate > 0));
                Assert.Equal((201, 202), (flows[FlowTypes.InternalStandard].InitialProportionalValveDAC, flows[FlowTypes.Flush].InitialProportionalValveDAC));
                Assert.Equal((flows[FlowTypes.InternalStandard].FinalProportionalValveDAC, flows[FlowTypes.Flush].FinalProportionalValveDAC),
                    (core.CoreParameters.IntStdDAC, core.CoreParameters.HeliumDAC));
            }
            finally
            {
                core.Dispose();
                instrument.ShutDown();
                File.Delete(methodPath);
            }
        }

        [Fact]
        public void A_header_the_database_cannot_take_is_written_to_the_log_and_gives_no_id_to_record_against()
        {
            var core = InstrumentOnStandIns.CreateCore(new EventAggregator());
            var log = Path.Combine(Paths.Current.Logs, "DebugLog.txt");
            var logged = File.Exists(log) ? File.ReadAllText(log).Length : 0;
            try
            {
                File.Delete(_Recorded);
                var parameters = new CtsParameters(core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(), null)
                    { SequenceItem = new SequenceItem { Name = "Can 7", StartTime = DateTime.Now } };

                Assert.Equal(0, new CtsDataRecorder().CreateHeader(core, parameters));
                Assert.Contains("[Database]", File.ReadAllText(log).Substring(logged));
            }
            finally
            {
                core.Dispose();
                InstrumentOnStandIns.InstrumentOf(core).ShutDown();
            }
        }

        /// <summary>
        /// A row set with the SEQUENCE left bar's Repeat entry runs at each pass and stays to run
        /// again: its run ends, it starts again, and it runs until the operator stops the sequence.
        /// </summary>
        [Fact]
        public async Task A_repeat_row_runs_again_after_its_run_ends_until_the_sequence_is_stopped()
        {
            var eventAggregator = new EventAggregator();
            var core = InstrumentOnStandIns.CreateCore(eventAggregator);
            var instrument = InstrumentOnStandIns.InstrumentOf(core);
            var methodPath = Paths.Current.Methods + "Can.CTS";
            try
            {
                var events = new ProcessEvents(eventAggregator);
                var finished = new List<string>();
                eventAggregator.GetEvent<StepChangedEvent>().Subscribe(e => { lock (finished) if (e.Status == StepStatusTypes.Finished && e.Id != "0") finished.Add(e.Id); }, true);
                StandInDevices.Board(instrument.Instrument7200, 4).Write("GCIn2", 1);
                SaveMethod(methodPath);
                var table = core.SequenceViewModel;
                var row = table.Collection.First();
                row.MethodName = methodPath;
                row.Inlet = InletPositionTypes.One;
                row.Position = "1";
                table.SelectedItems.Add(row);
                DiagnosticsValvesTests.Perform(table.AdvanceRepeatCommand, null);
                Assert.Equal(SequenceStatus.Repeat, row.Status);

                var process = core.ProcessMap.GetProcess<SequenceProcess>(ProcessType.Sequence);
                await new PlayedHardware(instrument).Run(process, TimeSpan.FromSeconds(90), () => { lock (finished) return finished.Count(id => id == "1") == 2; });

                // The first run walked to its last step, then the row's second run began.
                Assert.Equal(2, finished.Count(id => id == "1"));
                Assert.Equal("21", finished[finished.LastIndexOf("1") - 1]);
                Assert.Empty(events.Errors(nameof(CtsProcess)));
                Assert.Equal(SequenceStatus.Cancelled, row.Status);
                Assert.False(table.IsRunInProgress);
            }
            finally
            {
                core.Dispose();
                instrument.ShutDown();
                File.Delete(methodPath);
            }
        }

        /// <summary>
        /// A table saved with one queued CTS row and opened again, a row appended and given the
        /// method there: the sequence runs both rows, and the sequence view shows each as complete.
        /// </summary>
        [Fact]
        public async Task A_table_opened_from_a_file_with_a_row_appended_and_given_a_method_runs_both_rows_to_complete()
        {
            var core = InstrumentOnStandIns.CreateCore(new EventAggregator());
            var instrument = InstrumentOnStandIns.InstrumentOf(core);
            var methodPath = Paths.Current.Methods + "Can.CTS";
            var tablePath = Paths.Current.Sequences + "Two.7200CTS.Seq";
            try
            {
                StandInDevices.Board(instrument.Instrument7200, 4).Write("GCIn2", 1);
                SaveMethod(methodPath);
                var table = core.SequenceViewModel;
                void Fill(SequenceItem row)
                {
                    row.MethodName = methodPath;
                    row.Inlet = InletPositionTypes.One;
                    row.Position = "1";
                    row.SampleVolume = 100;
                    row.IntStdVolume = 50;
                }
                Fill(table.Collection.First());
                Assert.True(table.SaveToPath(tablePath));
                Assert.True(table.LoadFromPath(tablePath));
                DiagnosticsValvesTests.Perform(table.AppendCommand, null);
                Fill(table.Collection.Last());
                Assert.Equal(2, table.ItemsToComplete);

                await new PlayedHardware(instrument).Run(core.ProcessMap.GetProcess<SequenceProcess>(ProcessType.Sequence), TimeSpan.FromSeconds(180));

                var rows = new[] { table.Collection.First(), table.Collection.Last() };
                Assert.All(rows, row => Assert.Equal(SequenceStatus.Complete, row.Status));
                Assert.All(rows, row => Assert.Equal("Green", new StatusToPropertyConvertor().Convert(row.Status, typeof(string), "Foreground", null)));
            }
            finally
            {
                core.Dispose();
                instrument.ShutDown();
                File.Delete(methodPath);
                File.Delete(tablePath);
            }
        }
    }
}
