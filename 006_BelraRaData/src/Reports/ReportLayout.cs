/*
 * Builds a report's whole layout in code from a title and a list of names. It makes a report
 * header holding the title and a detail section holding a two-column table with one row per name.
 * Each name is added as a report parameter at the same moment as its row, so parameters and rows
 * always share one order.
 */
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace BelraRa.Data.Reports
{
    /// <summary>
    /// Lays out the reports whose designer layout is not in the project: a title, then one row per
    /// report parameter with its name and value, in the parameters' order.
    /// </summary>
    internal static class ReportLayout
    {
        internal static void Initialize(Report report, string title, params string[] parameterNames)
        {
            // The report is named after its runtime type, for example CTSQAQCReport.
            report.Name = report.GetType().Name;

            ReportHeaderSection header = new ReportHeaderSection { Name = "reportHeaderSection1", Height = Unit.Inch(0.4D) };
            TextBox titleBox = new TextBox { Name = "titleTextBox", Value = title, Size = new SizeU(Unit.Inch(7.5D), Unit.Inch(0.3D)) };
            titleBox.Style.Font.Size = Unit.Point(16D);
            titleBox.Style.Font.Bold = true;
            header.Items.Add(titleBox);

            Table table = new Table { Name = "parameterTable" };
            // The columns are 3 and 4.5 inches wide, 7.5 inches in all, which is the width of the
            // title box.
            table.Body.Columns.Add(new TableBodyColumn(Unit.Inch(3D)));
            table.Body.Columns.Add(new TableBodyColumn(Unit.Inch(4.5D)));
            for (int row = 0; row < parameterNames.Length; row++)
            {
                string name = parameterNames[row];
                report.ReportParameters.Add(new ReportParameter { Name = name, AllowNull = true, Mergeable = false });
                table.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.2D)));
                TextBox nameBox = new TextBox { Name = name + "Name", Value = name };
                // This is a Telerik expression that is evaluated at render time; for SampleName
                // the text is "= Parameters.SampleName.Value".
                TextBox valueBox = new TextBox { Name = name + "Value", Value = "= Parameters." + name + ".Value" };
                table.Body.SetCellContent(row, 0, nameBox);
                table.Body.SetCellContent(row, 1, valueBox);
                table.Items.AddRange(new ReportItemBase[] { nameBox, valueBox });
            }

            DetailSection detail = new DetailSection { Name = "detail" };
            detail.Items.Add(table);
            report.Items.AddRange(new ReportItemBase[] { header, detail });
        }
    }
}
