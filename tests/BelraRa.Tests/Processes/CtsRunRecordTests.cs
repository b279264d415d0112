using System;
using System.IO;
using System.Threading.Tasks;
using Belrador.Common.Modules.Process;
using BelraRa.Data.Constants;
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
    /// What a CTS run of one sequence item records in the database, in the order CtsProcess
    /// records it: the header made by its data recorder, the method against that header, then the
    /// QA/QC data of each step it runs with its callback. (CtsProcess itself builds a
    /// configuration view model with WPF views, so on Linux the test plays its part.)
    /// </summary>
    [Collection("Program folders")]
    public sealed class CtsRunRecordTests : IDisposable
    {
        /// <summary>A run of one step, recorded as CtsProcess records its steps.</summary>
        private sealed class RecordedRun : ProcessBase
        {
            private readonly Core _Core;
            private readonly CtsParameters _Parameters;

            internal RecordedRun(IEventAggregator eventAggregator, Core core, CtsParameters parameters) : base(eventAggregator)
            {
                _Core = core;
                _Parameters = parameters;
            }

            internal CtsDataRecorder DataRecorder { get; } = new CtsDataRecorder();

            protected override bool PerformProcess(object arg)
            {
                _Parameters.HeaderId = DataRecorder.CreateHeader(_Core, _Parameters);
                new MethodDataSource(AppConstants.E7200_CONNECTION_STRING_NAME, _Parameters.HeaderId).SaveMethod(_Parameters.Method);
                return !PerformWork(new S01_ZoneHeatUp(_Core, _Parameters), step => DataRecorder.SaveData(((CtsStepBase)step).QAQCModel));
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
        public async Task A_CTS_run_records_its_header_its_method_and_its_steps_zone_temperatures_against_the_header()
        {
            var eventAggregator = new EventAggregator();
            var core = InstrumentOnStandIns.CreateCore(eventAggregator);
            try
            {
                var method = new CtsMethodModel();
                method.SetDefaultValues();
                var item = new SequenceItem { Name = "Can 7", MethodName = "Default.CTS", StartTime = DateTime.Now };
                var parameters = new CtsParameters(core.ConfigurationViewModel.ShallowCloneOfUnderLyingModel(), null) { Method = method, SequenceItem = item };

                var run = new RecordedRun(eventAggregator, core, parameters);
                await Task.Run(() => run.Start(null)).WaitAsync(TimeSpan.FromSeconds(30));

                var data = new QAQCDataSource(BlankDatabase.ConnectionStringOf(_Recorded));
                var header = data.GetHeader(parameters.HeaderId);
                Assert.Equal("Can 7", header.SampleName);
                Assert.Equal("Default.CTS", header.MethodName);
                Assert.Equal(method.Trap1TrappingTemperature.ToString(), data.GetMethodDictionary(parameters.HeaderId)["Trap1TrappingTemperature"]);
                Assert.Equal(method.Trap1TrappingTemperature, data.GetZoneTemperature(parameters.HeaderId, "1").M1Setpoint);
            }
            finally
            {
                InstrumentOnStandIns.InstrumentOf(core).ShutDown();
            }
        }
    }
}
