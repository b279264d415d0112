/*
 * Builds the report layout in code rather than in a designer. The page header holds a bold
 * 16-point title, and the detail section holds a single-row table bound to the data source's
 * fields.
 */
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace BelraRa.Modules.Sequence.Models
{
    /// <summary>
    /// The sequence report: one row per run of the sequence, with the rows that
    /// SequenceObjectDataSource.GetSequenceData picks from the model given as its parameter "obj".
    /// </summary>
    public class SequenceReport : Telerik.Reporting.Report
    {
        internal ObjectDataSource objectDataSource1;
        private PageHeaderSection pageHeaderSection1;
        private DetailSection detail;
        private TextBox titleTextBox;
        private Table table1;

        public SequenceReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The loop adds one 0.8-inch column per field, so the nine fields span 7.2 inches, just
        /// inside the 7.5-inch title.
        /// </summary>
        private void InitializeComponent()
        {
            objectDataSource1 = new ObjectDataSource { Name = "objectDataSource1", DataSource = typeof(SequenceObjectDataSource) };
            objectDataSource1.Parameters.Add(new ObjectDataSourceParameter { Name = "obj" });
            pageHeaderSection1 = new PageHeaderSection { Name = "pageHeaderSection1", Height = Unit.Inch(0.4D) };
            titleTextBox = new TextBox { Name = "titleTextBox", Value = "Sequence", Size = new SizeU(Unit.Inch(7.5D), Unit.Inch(0.3D)) };
            titleTextBox.Style.Font.Size = Unit.Point(16D);
            titleTextBox.Style.Font.Bold = true;
            pageHeaderSection1.Items.Add(titleTextBox);

            var fields = new[] { "Name", "Status", "ID", "PositionName", "MethodName", "SampleVolume", "IntStdVolume", "CalStdVolume", "InjectTimeString" };
            table1 = new Table { Name = "table1" };
            table1.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.2D)));
            for (int column = 0; column < fields.Length; column++)
            {
                var textBox = new TextBox { Name = fields[column] + "TextBox", Value = "= Fields." + fields[column] };
                table1.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8D)));
                table1.Body.SetCellContent(0, column, textBox);
                table1.Items.Add(textBox);
            }

            detail = new DetailSection { Name = "detail", Height = Unit.Inch(0.2D) };
            detail.Items.Add(table1);

            Items.AddRange(new ReportItemBase[] { pageHeaderSection1, detail });
            DataSource = objectDataSource1;
            Name = "SequenceReport";
        }
    }
}
