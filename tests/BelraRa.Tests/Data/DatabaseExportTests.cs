/*
 * Records a sample run in a copy of the blank database, then runs the export's two post-dialog
 * steps through reflection. The first step creates the target database, and the second transfers
 * the chosen samples into it. The new file is then read back through GroupedDataSourceModel and
 * QAQCDataSource. The constructor makes sure the blank template sits in the working directory
 * before any test runs. Each test gets its own BlankDatabase, which Dispose removes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Belrador.Common.Data.Reporting;
using BelraRa.Data;
using BelraRa.Data.Enums;
using BelraRa.Data.Models.DatabaseExport;
using BelraRa.Data.Models.DataSource;
using Xunit;

namespace BelraRa.Tests.Data
{
    /// <summary>
    /// The export of a day's samples into a new database file. The save dialog cannot open here,
    /// so the tests give the export its file name and run the steps Export runs after the dialog.
    /// </summary>
    public class DatabaseExportTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so each test works on fresh
        /// copies that Dispose removes afterwards.
        /// </summary>
        private readonly BlankDatabase _Databases = new BlankDatabase();

        public DatabaseExportTests()
        {
            // FileSupport.CreateNewDatabase takes the blank from the working directory, joining
            // the two with a backslash: on Windows that is the program's own copy.
            string template = Belrador.Common.Data.Support.FileSupport.GetFullPath(Directory.GetCurrentDirectory(), "BelraRaSQL2019.db");
            // The template is copied only when it is missing, so a copy already in the working
            // directory is kept as it is.
            if (!File.Exists(template))
                File.Copy(BlankDatabase.BlankFile, template);
        }

        [Fact]
        public void ADaysSamplesAreExportedIntoANewFileThatThenHoldsThem()
        {
            // Copy returns the connection string of a fresh copy of the blank file. That string is
            // passed both to RecordRun and to the export as its source.
            string source = _Databases.Copy("source.db");
            long headerId = RecordRun(source, "Can 12");
            string target = Path.Combine(_Databases.Folder, "20250301.db");

            // The sample's HeaderId is the id RecordRun returned, and that id is what ties the
            // exported sample to the stored run.
            Export(source, target, new SampleCollection { Date = "2025-03-01", Samples = { new SampleItemModel { HeaderId = headerId, Name = "Can 12" } } });

            string exported = BlankDatabase.ConnectionStringOf(target);
            // Assert.Single fails unless the new file groups into exactly one day. The run's
            // StartTime falls on the day the collection's Date names.
            SampleCollection day = Assert.Single(new GroupedDataSourceModel(exported).GetSamplesByGroupedByStartTime());
            SampleItemModel sample = Assert.Single(day.Samples);
            Assert.Equal("Can 12", sample.Name);
            var data = new QAQCDataSource(exported);
            // The value 20.1 is the Volume of the flow row RecordRun stored, so a match shows the
            // flow row was carried across along with the header.
            Assert.Equal(20.1, data.GetFlow(sample.HeaderId, FlowTypes.Sample).Volume);
            Assert.Equal("120", data.GetZoneTemperature(sample.HeaderId, "9").M1Setpoint.ToString());
            // The method dictionary is keyed by the MethodParameter's Value, which is
            // "Trap1DesorbTemperature", and it maps that key to the Method row's value "40".
            Assert.Equal("40", data.GetMethodDictionary(sample.HeaderId)["Trap1DesorbTemperature"]);
        }

        [Fact]
        public void SamplesWithoutAStoredRunExportNoRun()
        {
            string source = _Databases.Copy("source.db");
            RecordRun(source, "Can 12");
            string target = Path.Combine(_Databases.Folder, "20250301.db");

            // The run is recorded but left out of the collection, whose only sample has a HeaderId
            // of 0.
            Export(source, target, new SampleCollection { Date = "2025-03-01", Samples = { new SampleItemModel { HeaderId = 0, Name = "Blank" } } });

            // An empty grouping means no header reached the target, so the stored run was not
            // exported.
            Assert.Empty(new GroupedDataSourceModel(BlankDatabase.ConnectionStringOf(target)).GetSamplesByGroupedByStartTime());
        }

        private static void Export(string source, string target, SampleCollection samples)
        {
            var export = new DatabaseExportModel(source);
            // The field is set by name. If it is renamed, GetField returns null and SetValue
            // throws a NullReferenceException before the export runs.
            typeof(DatabaseExportModel).GetField("_FileName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(export, target);
            // The target database has to exist before TransferData writes into it, so the order of
            // these two calls matters.
            Invoke(export, "CreateDatabaseForExport");
            Invoke(export, "TransferData", samples);
        }

        private static void Invoke(object target, string method, params object[] arguments)
        {
            try
            {
                // GetMethod looks only for non-public instance methods; a public or missing method
                // yields null here.
                target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments);
            }
            catch (TargetInvocationException exception)
            {
                // Reflection wraps whatever the invoked method throws, so the inner exception is
                // rethrown to make the test report the real failure.
                throw exception.InnerException;
            }
        }

        /// <summary>Stores a sample run the way the data recorder does: header first, then its rows.</summary>
        private static long RecordRun(string connectionString, string sampleName)
        {
            // The data is saved in stages because each child row needs an id that only a saved
            // parent has.
            using (var context = new BelraRaSQL2019Entities(connectionString))
            {
                var header = new Header { RunTypeId = MethodTypesConverter.ToInt32("CTS"), SampleName = sampleName, UniqueGuid = Guid.NewGuid().ToString(), StartTime = new DateTime(2025, 3, 1, 9, 30, 0), SampleVolume = 20 };
                context.Headers.Add(header);
                // HeaderId is assigned by the save, and the Method, Flow and ZoneTemperature rows
                // below all read it.
                context.SaveChanges();

                var parameter = new MethodParameter { Value = "Trap1DesorbTemperature" };
                context.MethodParameters.Add(parameter);
                // The parameter is saved first so that MethodParameterId holds its new id before
                // the Method row refers to it.
                context.SaveChanges();
                context.Methods.Add(new Method { HeaderId = header.HeaderId, MethodParameterId = parameter.MethodParameterId, Value = "40" });
                context.Flows.Add(new Flow { HeaderId = header.HeaderId, FlowTypeId = (long)FlowTypes.Sample, Step = "9", Volume = 20.1, VolumeSetpoint = 20, DurationInSeconds = 90 });
                context.ZoneTemperatures.Add(new ZoneTemperature { HeaderId = header.HeaderId, Step = "9", M1 = 119, M1Setpoint = 120 });
                context.SaveChanges();
                return header.HeaderId;
            }
        }

        public void Dispose()
        {
            _Databases.Dispose();
        }
    }
}
