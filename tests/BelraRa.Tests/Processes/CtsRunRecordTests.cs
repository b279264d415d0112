using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Timers;
using BelraRa.Data.Constants;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Utils;
using BelraRa.Data.Models.DataSource;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.Cts.Process.Steps;
using BelraRa.Modules.Cts.Process.ViewModels;
using BelraRa.Modules.Methods.Models;
using BelraRa.Modules.Methods.Models.Cts;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Models.Core;
using BelraRa.Properties;
using BelraRa.Tests.Data;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Processes
{
    /// <summary>
    /// A CTS run of one sequence item on the program's Core over the device stand-ins (Settings.IsTestMode
    /// on: the rotary valve moves are taken as done). CtsProcess itself builds a configuration view
    /// model with WPF views, so on Linux the test plays its part: the chain of steps of
    /// CtsProcess.PerformProcess in its order and branches, recording the header, the method and
    /// the QA/QC data of each step as it records them, and carrying the learned DACs over through the
    /// core. The test plays the hardware around it (see Play).
    /// </summary>
    [Collection("Program folders")]
    public sealed class CtsRunRecordTests : IDisposable
    {
        /// <summary>
        /// CtsProcess.PerformProcess from the header on, for an item with no calibration standard and
        /// no 7650 sample, with no item queued after it (so no next sample is flushed ahead) and a
        /// method with M1 to M2 transfer and no small-volume C2 analysis.
        /// </summary>
        private sealed class RecordedRun : ProcessBase
        {
            private readonly Core _Core;

            internal RecordedRun(IEventAggregator eventAggregator, Core core, Func<IProcessStatusPublisher, CtsParameters> createParameters) : base(eventAggregator)
            {
                _Core = core;
                Parameters = createParameters(ProcessStatusPublisher);
            }

            internal CtsParameters Parameters { get; }

            /// <summary>What PerformProcess returned: true when the run had errors.</summary>
            internal bool? HadErrors { get; private set; }

            internal CtsDataRecorder DataRecorder { get; } = new CtsDataRecorder();

            /// <summary>The steps that ended done, in order.</summary>
            internal List<string> Done { get; } = new List<string>();

            internal TimerBase Step { get; private set; }

            protected override bool PerformProcess(object arg)
            {
                var parameters = Parameters;
                var item = parameters.SequenceItem;
                parameters.HeaderId = DataRecorder.CreateHeader(_Core, parameters);
                new MethodDataSource(AppConstants.E7200_CONNECTION_STRING_NAME, parameters.HeaderId).SaveMethod(parameters.Method);

                var haveErrors = !Run(new S01_ZoneHeatUp(_Core, parameters))
                    || !Run(new S02_WaitGCReady(_Core, parameters))
                    || !Run(new S03_CoolM1M2(_Core, parameters))
                    || !Run(new S03B_FlushM2(_Core, parameters))
                    || !Run(new S03C_PCSFlush(_Core, parameters));

                if (item.IntStdVolume > 0)
                {
                    haveErrors = haveErrors || !Run(new S04_IntStdFlush(_Core, parameters));
                    if (_Core.CoreParameters.IntStdDAC > 0)
                        parameters.IntStdDAC = _Core.CoreParameters.IntStdDAC;
                    haveErrors = haveErrors || !Run(new S05_IntStdTrap(_Core, parameters));
                    if (parameters.IntStdDAC > 0)
                        _Core.CoreParameters.IntStdDAC = parameters.IntStdDAC;
                    haveErrors = haveErrors || !Run(new S05B_IntStdBleed(_Core, parameters));
                }

                if (item.CalStdVolume > 0)
                    haveErrors = haveErrors || !Run(new S06_CalStdFlush(_Core, parameters)) || !Run(new S07_CalStdTrap(_Core, parameters));

                if (item.SampleVolume > 0)
                {
                    haveErrors = haveErrors || !Run(new S08A_XferLineFlush(_Core, parameters), false)
                        || !Run(new S08B_SampleFlush(_Core, parameters))
                        || (!parameters.IsSampleErrored && !Run(new S09_SampleTrap(_Core, parameters)));
                }

                if (parameters.Method.FlushVolume > 0)
                {
                    haveErrors = haveErrors || (!parameters.IsSampleErrored && !Run(new S10_HeliumFlush(_Core, parameters)));
                    if (_Core.CoreParameters.HeliumDAC > 0)
                        parameters.HeliumDAC = _Core.CoreParameters.HeliumDAC;
                    haveErrors = haveErrors || (!parameters.IsSampleErrored && !Run(new S11A_HeliumTrap(_Core, parameters)));
                    if (parameters.HeliumDAC > 0)
                        _Core.CoreParameters.HeliumDAC = parameters.HeliumDAC;
                }

                haveErrors = haveErrors || (!parameters.IsSampleErrored && (!Run(new S12A_M1Preflush(_Core, parameters), false)
                    || !Run(new S12C_AirWaterEvac(_Core, parameters), false)
                    || !Run(new S12D_CoolPurgeM1(_Core, parameters), false)
                    || !Run(new S12E_PreHeatM1(_Core, parameters))));

                if (parameters.Method.M1M2Volume > 0)
                {
                    haveErrors = haveErrors || (!parameters.IsSampleErrored && !Run(new S13_M1_To_M2(_Core, parameters)));
                    if (!haveErrors)
                        M1M2DACHelper.SaveDAC(MethodTypes.CTS, parameters.M1M2PVEndingDAC);
                }

                haveErrors = haveErrors || !Run(new S14A_WaitGCReady(_Core, parameters))
                    || !Run(new S14B_InletFlush(_Core, parameters))
                    || !Run(new S14C_ReducePressure(_Core, parameters));

                if (parameters.Method.IsSmallVolumeC2AnalysisEnabled)
                    haveErrors = haveErrors || !Run(new S15B_C2(_Core, parameters));
                else
                    haveErrors = haveErrors || (!parameters.IsSampleErrored && (!Run(new S15_PreHeatM2(_Core, parameters)) || !Run(new S16_M2Hold(_Core, parameters))));

                haveErrors = haveErrors || !Run(new S17_Inject(_Core, parameters));
                DataRecorder.SaveInjectionTime(parameters);

                haveErrors = haveErrors || !Run(new S19_PreBakeFlush(_Core, parameters))
                    || !Run(new S20A_M2ForwardBakeOutByVolume(_Core, parameters))
                    || !Run(new S20B_CoolM2(_Core, parameters))
                    || !Run(new S20C_M1ForwardBakeOut(_Core, parameters))
                    || !Run(new S20D_M1ForwardBakeOut2(_Core, parameters))
                    || !Run(new S21_Delay(_Core, parameters));
                item.EndTime = DateTime.Now;
                HadErrors = haveErrors;
                return haveErrors;
            }

            /// <summary>Runs the step, recording its QA/QC data as CtsProcess.OnCallBack does unless CtsProcess runs it without.</summary>
            private bool Run(CtsStepBase step, bool isRecorded = true)
            {
                Step = step;
                var done = isRecorded ? PerformWork(step, o => DataRecorder.SaveData(((CtsStepBase)o).QAQCModel)) : PerformWork(step);
                if (done)
                    Done.Add(step.UniqueId);
                return done;
            }
        }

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

        [Fact]
        public async Task A_CTS_run_of_a_sample_with_internal_standard_walks_its_steps_in_order_and_records_its_header_method_and_each_steps_data()
        {
            var eventAggregator = new EventAggregator();
            var core = InstrumentOnStandIns.CreateCore(eventAggregator);
            var instrument = InstrumentOnStandIns.InstrumentOf(core);
            try
            {
                var events = new ProcessEvents(eventAggregator);
                // The GC's ready contact (GCIn2 of the 7200's board 4) is closed.
                StandInDevices.Board(instrument.Instrument7200, 4).Write("GCIn2", 1);
                // DACs learned on an earlier run.
                core.CoreParameters.IntStdDAC = 201;
                core.CoreParameters.HeliumDAC = 202;
                var run = new RecordedRun(eventAggregator, core, publisher =>
                {
                    var method = new CtsMethodModel();
                    method.SetDefaultValues();
                    method.PostInjectDelayDuration = 0;
                    var item = new SequenceItem { Name = "Can 7", MethodName = "Default.CTS", StartTime = DateTime.Now, Inlet = InletPositionTypes.One, Position = "1", SampleVolume = 100, IntStdVolume = 50 };
                    return new CtsParameters(core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(), publisher)
                        { Method = method, SequenceItem = item, Temperatures = core.Temperatures.ShallowCloneOfUnderLyingModel() };
                });

                Assert.False(core.SequenceViewModel.GetHasQueuedOrRepeatItems());

                var task = Task.Run(() => run.Start(null));
                var deadline = DateTime.Now.AddSeconds(90);
                while (!task.IsCompleted && DateTime.Now < deadline)
                {
                    await Task.Delay(50);
                    if (run.Step is TimerBase step)
                        Play(instrument, step);
                }
                await task.WaitAsync(TimeSpan.FromSeconds(5));

                var parameters = run.Parameters;
                Assert.Equal(new[] { "1", "2", "3", "3B", "3C", "4", "5", "5B", "8A", "8B", "9", "10", "11", "12A", "12C", "12D", "12E", "13A",
                    "14A", "14B", "14C", "15", "16", "17", "19", "20A", "20B", "20C", "20D", "21" }, run.Done);
                Assert.False(run.HadErrors);
                Assert.Empty(events.Errors(run));
                Assert.NotNull(parameters.SequenceItem.EndTime);
                var data = new QAQCDataSource(BlankDatabase.ConnectionStringOf(_Recorded));
                var header = data.GetHeader(parameters.HeaderId);
                Assert.Equal("Can 7", header.SampleName);
                Assert.Equal("Default.CTS", header.MethodName);
                Assert.Equal(parameters.SequenceItem.InjectTime.Value, header.InjectTime.Value, TimeSpan.FromSeconds(1));
                Assert.Equal(parameters.Method.Trap1TrappingTemperature.ToString(), data.GetMethodDictionary(parameters.HeaderId)["Trap1TrappingTemperature"]);
                // Each step run with the callback and ending with its end-of-step data holds a
                // row of zone temperatures, of rotary valve positions and an event; not the transfer
                // line flush, the M1 preflush, the air/water evacuation and the cool purge (run
                // without it), nor the internal standard bleed (it records no end-of-step data).
                var recorded = run.Done.Except(new[] { "8A", "12A", "12C", "12D", "5B" }).ToArray();
                var zones = data.GetZoneTemperature(parameters.HeaderId);
                Assert.Equal(recorded, zones.Select(z => z.Step));
                Assert.Equal(recorded, data.GetRotaryValvePosition(parameters.HeaderId).Select(r => r.Step));
                Assert.Equal(recorded, data.GetEvent(parameters.HeaderId).Select(e => e.Step));
                var method = parameters.Method;
                Assert.Equal(method.Trap1TrappingTemperature, zones.Single(z => z.Step == "1").M1Setpoint);
                Assert.Equal(method.Trap1PreheatTemperature, zones.Single(z => z.Step == "12E").M1);
                Assert.Equal(method.Trap2PreheatTemperature, zones.Single(z => z.Step == "16").M2);
                Assert.Equal(method.Trap2DesorbTemperature, zones.Single(z => z.Step == "17").M2Setpoint);
                // The flows of the internal standard, the sample, the sweep/purge gas and the M1 to M2
                // transfer, each to its volume; the DACs the core held seeded the internal standard and
                // helium flows, and the DACs those flows ended with are the core's for the next run.
                var flows = data.GetFlowDictionary(parameters.HeaderId);
                Assert.Equal(new[] { ("5", 50.0), ("9", 100.0), ("11", method.FlushVolume), ("13A", method.M1M2Volume) },
                    new[] { FlowTypes.InternalStandard, FlowTypes.Sample, FlowTypes.Flush, FlowTypes.M1M2 }.Select(t => (flows[t].Step, flows[t].VolumeSetpoint.Value)));
                Assert.All(flows.Values, f => Assert.True(f.Volume >= f.VolumeSetpoint));
                Assert.Equal((201, 202), (flows[FlowTypes.InternalStandard].InitialProportionalValveDAC, flows[FlowTypes.Flush].InitialProportionalValveDAC));
                Assert.Equal((flows[FlowTypes.InternalStandard].FinalProportionalValveDAC, flows[FlowTypes.Flush].FinalProportionalValveDAC),
                    (core.CoreParameters.IntStdDAC, core.CoreParameters.HeliumDAC));
            }
            finally
            {
                core.Dispose();
                instrument.ShutDown();
            }
        }

        private const double PumpedDownPsia = 1.9;


        private bool _IsFlowOpen;

        /// <summary>
        /// The hardware around the running step: the reservoir pumps down while it is evacuated and
        /// fills by 2 psi (136 mL in the default 1 L reservoir) each time the flow opens, more than any flow
        /// of the run asks;
        /// the system pressure follows the pulse evacuation; and each clock the step starts (its start
        /// time, the times it notes) is moved two minutes back once, so its fixed waits pass at once.
        /// </summary>
        private void Play(BelraRa.Models.Instruments.Instrument instrument, TimerBase step)
        {
            var valves = instrument.Valves;
            var reservoir = instrument.PressureSensors.Reservoir;
            var isFlowOpen = valves.CtsResIsoValve;
            if (valves.CtsEvacReservoir && reservoir.Value > PumpedDownPsia)
                ProcessEvents.Read(reservoir, PumpedDownPsia);
            else if (isFlowOpen && !_IsFlowOpen)
                ProcessEvents.Read(reservoir, reservoir.Value + 2);
            _IsFlowOpen = isFlowOpen;
            var system = instrument.PressureSensors.System;
            if (step.Status.StartsWith("Evacuating system"))
                ProcessEvents.Read(system, 5);
            else if (step.Status.StartsWith("Pressurizing system"))
                ProcessEvents.Read(system, 16);
            var clocks = step.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(DateTime) || f.FieldType == typeof(DateTime?)).Append(ProcessEvents.StepStartTime);
            foreach (var clock in clocks)
            {
                if (clock.GetValue(step) is DateTime noted && DateTime.Now - noted < TimeSpan.FromMinutes(2))
                    clock.SetValue(step, noted - TimeSpan.FromMinutes(2));
            }
        }
    }
}
