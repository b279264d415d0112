/*
 * Stores a run header with five method parameters and builds its report through
 * CtsC2MethodReportModel. The report is rendered to text with the Telerik ReportProcessor and
 * split into lines, and the test looks for whole table rows and the print time among those lines.
 */
using System;
using System.Text;
using BelraRa.Data;
using BelraRa.Data.Models.Reports.Methods;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using Xunit;

namespace BelraRa.Tests.Data
{
    /// <summary>
    /// The method report of a C2 run, built from its stored method and rendered as
    /// E7200CTSViewModel shows it.
    /// </summary>
    public class MethodReportTests : IDisposable
    {
        private readonly BlankDatabase _Databases = new BlankDatabase();

        [Fact]
        public void AC2RunsMethodReportShowsItsTableHeaderCellsAndTheTimeItWasMade()
        {
            string connectionString = _Databases.Copy("runs.db");
            long headerId;
            using (var context = new BelraRaSQL2019Entities(connectionString))
            {
                var header = new Header { RunTypeId = 2, SampleName = "Can 12", StartTime = new DateTime(2025, 3, 1, 9, 30, 0) };
                context.Headers.Add(header);
                context.SaveChanges();
                headerId = header.HeaderId;
                foreach (var (name, value) in new[] { ("Trap1TrappingTemperature", "35"), ("Trap1PreheatTemperature", "40"), ("Trap1DesorbTemperature", "200"), ("Trap1BakeOutTemperature", "250"), ("C2PurgingTemperature", "150") })
                    context.Methods.Add(new Method { HeaderId = headerId, Value = value, MethodParameter = new MethodParameter { Value = name } });
                context.SaveChanges();
            }

            // The time is taken before rendering and compared again afterwards, so the check still
            // passes when rendering crosses the turn of a minute.
            DateTime before = DateTime.Now;
            Report report = new CtsC2MethodReportModel(connectionString).GetMethodReport(headerId);
            RenderingResult result = new ReportProcessor().RenderReport("TXT", new InstanceReportSource { ReportDocument = report }, null);
            // The TXT output separates cells with tabs, and each report line becomes one element
            // here.
            string[] lines = Encoding.UTF8.GetString(result.DocumentBytes).Split(Environment.NewLine);

            // The temperatures table's M1 row stands in its column headers, under their titles.
            Assert.Contains("Zones\tTrapping\tM1 Preheat\tM1 => M2\tM2 Preheat\tM2 Inject\tM1 &M2 Bakeout", lines);
            // Tracing the stored values: trapping 35 and preheat 40 fill the first two cells,
            // desorb 200 fills "M1 => M2", and bakeout 250 fills the last cell. The two M2 cells
            // between them show "--".
            Assert.Contains("Mod 1 : \t35 °C\t40  °C\t200 °C\t--\t--\t250 °C", lines);
            Assert.Contains("C2 Purge Temperature\t150 °C", lines);
            // The page header's "= NOW()", in its "{0:g}" format.
            Assert.Contains(lines, x => x == before.ToString("g") || x == DateTime.Now.ToString("g"));
        }

        public void Dispose()
        {
            _Databases.Dispose();
        }
    }
}
