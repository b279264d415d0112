/*
 * Stores a run with one sample flow and flattens it through RawDataReportModel into rows of step,
 * property name and value. The rows are then placed directly in the report's object data source
 * and rendered as XLS, and the output is searched for the flow's tab-separated row.
 */
using System;
using System.Linq;
using System.Text;
using BelraRa.Data;
using BelraRa.Data.Enums;
using BelraRa.Data.Models.DataSource;
using BelraRa.Data.Models.Reports.Raw;
using BelraRa.Data.Modules.Sequence.Models;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using Xunit;

namespace BelraRa.Tests.Data
{
    /// <summary>
    /// The raw data report of a run, built and rendered as E7200CTSViewModel exports it.
    /// </summary>
    public class RawDataReportTests : IDisposable
    {
        private readonly BlankDatabase _Databases = new BlankDatabase();

        [Fact]
        public void ARunsRawDataReportListsItsStoredValuesByStep()
        {
            string connectionString = _Databases.Copy("runs.db");
            long headerId;
            using (var context = new BelraRaSQL2019Entities(connectionString))
            {
                var header = new Header { RunTypeId = 1, SampleName = "Can 12", StartTime = new DateTime(2025, 3, 1, 9, 30, 0) };
                context.Headers.Add(header);
                context.SaveChanges();
                headerId = header.HeaderId;
                context.Flows.Add(new Flow { HeaderId = headerId, FlowTypeId = (long)FlowTypes.Sample, Step = "9", Volume = 20.1, DurationInSeconds = 90 });
                context.SaveChanges();
            }

            // The rows are read through QAQCDataSource, the same source the QA/QC report reads
            // from.
            var rows = new RawDataReportModel().GetRawDataReport(new QAQCDataSource(connectionString), headerId);

            // The expected value is 20.1 turned into a string in the current culture, the same way
            // the row's value is produced.
            Assert.Contains(rows, x => x.Step == "9" && x.PropertyName == "Volume" && x.Value == 20.1.ToString());
            // Header properties are not tied to any step, so their rows carry an empty Step.
            Assert.Contains(rows, x => x.Step == string.Empty && x.PropertyName == "SampleName" && x.Value == "Can 12");
            // The keys that tie the rows together are left out.
            Assert.DoesNotContain(rows, x => x.PropertyName == "HeaderId" || x.PropertyName == "Step" || x.PropertyName == "FlowTypeId");

            // The program hands the rows over in a QueryableCollectionView, a WPF view, which
            // cannot be made here.
            var report = new RawDataReport();
            // objectDataSource1 is a field of the report that can be reached from the test, which
            // is how the rows are handed in directly.
            report.objectDataSource1.DataSource = rows;
            report.DocumentName = "7200CTSRawDataReport";
            RenderingResult result = new ReportProcessor().RenderReport("XLS", new InstanceReportSource { ReportDocument = report }, null);

            // The renderer returns the document name and extension separately, and the test joins
            // them with a dot.
            Assert.Equal("7200CTSRawDataReport.xls", result.DocumentName + "." + result.Extension);
            // The output is read as UTF-8 text lines, and the test expects the cells step,
            // property and value separated by tabs.
            Assert.Contains("9\tVolume\t" + 20.1, Encoding.UTF8.GetString(result.DocumentBytes).Split(Environment.NewLine));
        }

        public void Dispose()
        {
            _Databases.Dispose();
        }
    }
}
