/*
 * Covers a sequence's rows from four angles: saving and reopening a SequenceModel, exporting its
 * report as CSV, the validation rules on a SequenceItem, and the real-time schedule kept by
 * SequenceRealTimeValidator. Row validation goes through the DataAnnotations Validator with every
 * property checked. The report is rendered with Telerik Reporting from a shallow clone of the
 * model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using Belrador.MVVM.Utils.Serialization;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Sequence.Models;
using BelraRa.Modules.Sequence.Validation;
using Xunit;

namespace BelraRa.Tests.Modules
{
    public class SequenceTests : IDisposable
    {
        private readonly string _Directory = Directory.CreateTempSubdirectory("belrara-sequence-").FullName;

        public void Dispose() => Directory.Delete(_Directory, true);

        private static List<string> Validate(SequenceItem item)
        {
            var results = new List<ValidationResult>();
            // Passing true for validateAllProperties runs every attribute on every property, not
            // only Required. The messages are returned so tests can compare the exact texts.
            Validator.TryValidateObject(item, new ValidationContext(item), results, true);
            return results.Select(r => r.ErrorMessage).ToList();
        }

        [Fact]
        public void A_sequence_saved_and_reopened_keeps_its_rows()
        {
            var model = new SequenceModel();
            // AddSingleCanItems names the rows 1, 2 and 3 in order, as the reopened names confirm.
            model.Collection.AddSingleCanItems(3);
            model.Collection[1].MethodName = "TO15.CTS";
            model.Collection[1].Position = "1";
            model.Collection[2].SampleVolume = 250;
            model.Collection[2].Tray = TrayTypes.T;
            string path = Path.Combine(_Directory, "Run.7200CTS.Seq");

            new BelradorFileSerializationHelper().Serialize(path, model);
            var reopened = new BelradorFileSerializationHelper().Deserialize<SequenceModel>(path).DeserializedModel;

            Assert.Equal(new[] { "1", "2", "3" }, reopened.Collection.Select(q => q.Name));
            Assert.Equal("TO15.CTS", reopened.Collection[1].MethodName);
            // RunType is never set here; the reopened row must report CTS for the method name
            // TO15.CTS.
            Assert.Equal("CTS", reopened.Collection[1].RunType);
            Assert.Equal("1", reopened.Collection[1].Position);
            Assert.Equal(250, reopened.Collection[2].SampleVolume);
            Assert.Equal(TrayTypes.T, reopened.Collection[2].Tray);
        }

        [Fact]
        public void The_exported_sequence_report_lists_the_rows_that_are_not_blank()
        {
            var model = new SequenceModel();
            model.Collection.AddSingleCanItems(3);
            model.Collection[0].MethodName = "TO15.CTS";
            model.Collection[0].Status = Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Queued;
            model.Collection[1].Status = Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Complete;
            // Rows marked Queued and Complete must appear in the report, and the Blank row must
            // not.
            model.Collection[2].Status = Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Blank;
            // As SequenceViewModel.GenerateReport hands the sequence to the report.
            var report = new SequenceReport { DocumentName = "Sequence" };
            // The report reads the sequence from its object data source parameter obj.
            report.objectDataSource1.Parameters["obj"].Value = model.ShallowClone();

            var result = new Telerik.Reporting.Processing.ReportProcessor().RenderReport("CSV", new Telerik.Reporting.InstanceReportSource { ReportDocument = report }, null);
            // Each rendered line is cut at its first tab, and the first field, which holds the row
            // name, is kept.
            var lines = System.Text.Encoding.UTF8.GetString(result.DocumentBytes).Split('\n').Select(l => l.Split('\t')[0]).ToList();

            Assert.Contains(lines, l => l == "1");
            Assert.Contains(lines, l => l == "2");
            Assert.DoesNotContain(lines, l => l == "3");
        }

        [Fact]
        public void A_row_with_a_tray_its_inlet_does_not_take_or_a_position_off_the_tray_is_refused()
        {
            // An S tray on a single-can inlet with an empty position raises no message.
            var row = new SequenceItem { InletType = InletTypes.SingleCan, Tray = TrayTypes.S, Position = "" };
            Assert.Empty(Validate(row));

            row.InletType = InletTypes.E7650;
            Assert.Contains("Tray type not valid for configured inlet", Validate(row));
            row.Tray = TrayTypes.A;
            // The position bounds come from the row's MinPositions and MaxPositions. With bounds 1
            // and 30, position 31 is refused with the range in the message, and 30 passes.
            row.MinPositions = 1;
            row.MaxPositions = 30;
            row.Position = "31";
            Assert.Equal(new[] { "Please enter a valid position between 1 and 30" }, Validate(row));
            row.Position = "30";
            Assert.Empty(Validate(row));
        }

        [Fact]
        public void A_MIL_row_takes_inlet_one_and_refuses_another()
        {
            var row = new SequenceItem { Inlet = InletPositionTypes.Two, SampleVolume = 500 };
            // Giving the row a MIL method name moves it to inlet One and sets SampleVolume to 0.1,
            // overriding the initializer's Two and 500.
            row.MethodName = "GC.MIL";
            Assert.Equal(InletPositionTypes.One, row.Inlet);
            Assert.Equal(0.1, row.SampleVolume);
            Assert.Empty(Validate(row));

            row.Inlet = InletPositionTypes.Two;
            // Moving the row back to inlet Two after the method is set is not corrected again, and
            // validation refuses it.
            Assert.Equal(new[] { "Check inlet number and volumes" }, Validate(row));
        }

        [Fact]
        public void The_real_time_schedule_refuses_a_second_run_within_an_hour()
        {
            var validator = new SequenceRealTimeValidator();
            var first = new SequenceItem { RealTime = DateTime.Today.AddHours(10) };
            var second = new SequenceItem();
            var rows = new[] { first, second };
            // The first row at 10:00 is registered so the later checks are measured against it.
            validator.ValidateRealTime(first, rows);

            second.RealTime = DateTime.Today.AddHours(10.5);
            validator.ValidateRealTime(second, rows);
            // A refused time is cleared to null: 10:30 and 10:45 both fall within an hour of
            // 10:00.
            Assert.Null(second.RealTime);

            second.RealTime = DateTime.Today.AddHours(10.75);
            validator.ValidateRealTime(second, rows);
            Assert.Null(second.RealTime);

            second.RealTime = DateTime.Today.AddHours(11);
            validator.ValidateRealTime(second, rows);
            // 11:00 is exactly one hour after 10:00 and is kept, so a gap of one hour is enough.
            // 11:30 then counts as taken because it lies within an hour of 11:00.
            Assert.Equal(DateTime.Today.AddHours(11), second.RealTime);
            Assert.False(validator.GetIsTimeAvailable(TimeSpan.FromHours(11.5)));

            // Moving the second run frees its old hour and clashes with nothing at 13:00.
            second.RealTime = DateTime.Today.AddHours(13);
            validator.ValidateRealTime(second, rows);
            Assert.Equal(DateTime.Today.AddHours(13), second.RealTime);
            // After the move, 11:30 is 1.5 hours from both 10:00 and 13:00, so it is free again.
            Assert.True(validator.GetIsTimeAvailable(TimeSpan.FromHours(11.5)));
        }
    }
}
