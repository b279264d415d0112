/*
 * Stores a run with sample and calibration standard flows, a trap zone temperature, a sample event
 * and a continue-on-error point. It then builds the QA/QC report with CTSQAQCReportModel and
 * checks its parameters. Each assertion checks one stored row as it is formatted or judged by the
 * report.
 */
using System;
using BelraRa.Data;
using BelraRa.Data.Enums;
using BelraRa.Data.Models.Reports.QAQCs;
using Telerik.Reporting;
using Xunit;

namespace BelraRa.Tests.Data
{
    /// <summary>
    /// The QA/QC report of a CTS run, filled from the points the run stored.
    /// </summary>
    public class QAQCReportTests : IDisposable
    {
        private readonly BlankDatabase _Databases = new BlankDatabase();

        [Fact]
        public void ACtsRunsReportIsFilledFromItsStoredPoints()
        {
            string connectionString = _Databases.Copy("runs.db");
            long headerId;
            using (var context = new BelraRaSQL2019Entities(connectionString))
            {
                // MethodTypesConverter turns the method type name into the RunTypeId that the
                // report model reads.
                var header = new Header { RunTypeId = MethodTypesConverter.ToInt32("CTS"), SampleName = "Can 12", MethodName = "TO15", StartTime = new DateTime(2025, 3, 1, 9, 30, 0), SampleVolume = 20 };
                context.Headers.Add(header);
                context.SaveChanges();
                headerId = header.HeaderId;
                context.Flows.Add(new Flow { HeaderId = headerId, FlowTypeId = (long)FlowTypes.Sample, Step = "9", Volume = 20.14, VolumeSetpoint = 20, FlowRate = 99.96, FlowRateSetpoint = 100, DurationInSeconds = 720 });
                context.Flows.Add(new Flow { HeaderId = headerId, FlowTypeId = (long)FlowTypes.CalibrationStandard, Step = "5", Volume = 17.9, VolumeSetpoint = 20, DurationInSeconds = 90 });
                // With no calibration standard volume on the header, the trap zone is read at step 9.
                context.ZoneTemperatures.Add(new ZoneTemperature { HeaderId = headerId, Step = "9", M1 = 119.6, M1Setpoint = 120 });
                context.Events.Add(new Event { HeaderId = headerId, Step = "9", StartTime = new DateTime(2025, 3, 1, 9, 40, 0), EndTime = new DateTime(2025, 3, 1, 9, 52, 0), DurationInSeconds = 720 });
                // The point's value "True" is passed through unchanged into the report's COE
                // parameter.
                context.OtherDataPoints.Add(new OtherDataPoint { HeaderId = headerId, OtherDataPointTypeId = (long)OtherDataPointTypes.IsContinueOnErrorEnabled, Value = "True" });
                context.SaveChanges();
            }

            Report report = new CTSQAQCReportModel(connectionString).GetQAQCReport(headerId);

            // The report's document name is the header id written as text.
            Assert.Equal(headerId.ToString(), report.DocumentName);
            Assert.Equal("Can 12", report.ReportParameters["SampleName"].Value);
            // The volume 20.14 is shown with one decimal as 20.1, followed by its setpoint 20 in
            // parentheses.
            Assert.Equal("20.1 (20)", report.ReportParameters["SampleVolume"].Value);
            // A sample volume of 20.14 against a setpoint of 20 raises no warning, so the
            // parameter holds 0.
            Assert.Equal(0, report.ReportParameters["SampleWarning"].Value);
            // The event lasts 720 seconds, or 12 minutes, and the parameter holds those minutes in
            // "N2" format. The expected value is formatted the same way, so the comparison holds
            // in any culture.
            Assert.Equal(TimeSpan.FromMinutes(12).TotalMinutes.ToString("N2"), report.ReportParameters["SampleTime"].Value);
            // 17.9 cc is more than 2 cc below its 20 cc setpoint.
            Assert.Equal(1, report.ReportParameters["CalStdWarning"].Value);
            // The M1 reading 119.6 is shown rounded to 120, followed by its setpoint of 120.
            Assert.Equal("120 (120)", report.ReportParameters["TrapM1"].Value);
            Assert.Equal("True", report.ReportParameters["COE"].Value);
            // The start time is taken from the step 9 event, not from the header's earlier
            // StartTime.
            Assert.Equal(new DateTime(2025, 3, 1, 9, 40, 0), report.ReportParameters["SampleStartTime"].Value);
            // No internal standard flow was stored: its cells stay blank.
            Assert.Null(report.ReportParameters["IntStdVolume"].Value);
        }

        public void Dispose()
        {
            _Databases.Dispose();
        }
    }
}
