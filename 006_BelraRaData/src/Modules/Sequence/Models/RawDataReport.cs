/*
 * Builds the layout in code. The page header holds a bold title, and the detail section holds a
 * single-row table of three text boxes bound to Step, PropertyName and Value. The columns are 1, 3
 * and 3.5 inches wide, 7.5 in all, matching the title's width.
 */
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace BelraRa.Data.Modules.Sequence.Models
{
    /// <summary>
    /// The raw data report of a run: one row per stored value, with its step, name and value, for
    /// the RawDataModel rows given to objectDataSource1.
    /// </summary>
    public class RawDataReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// It is created with no data type or parameters. Being internal, it can be given them from
        /// elsewhere in the assembly.
        /// </summary>
        internal ObjectDataSource objectDataSource1;
        private PageHeaderSection pageHeaderSection1;
        private DetailSection detail;
        private TextBox titleTextBox;
        private Table table1;
        private TextBox stepTextBox;
        private TextBox propertyNameTextBox;
        private TextBox valueTextBox;

        public RawDataReport()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            objectDataSource1 = new ObjectDataSource { Name = "objectDataSource1" };
            pageHeaderSection1 = new PageHeaderSection { Name = "pageHeaderSection1", Height = Unit.Inch(0.4D) };
            titleTextBox = new TextBox { Name = "titleTextBox", Value = "Raw Data", Size = new SizeU(Unit.Inch(7.5D), Unit.Inch(0.3D)) };
            titleTextBox.Style.Font.Size = Unit.Point(16D);
            titleTextBox.Style.Font.Bold = true;
            pageHeaderSection1.Items.Add(titleTextBox);

            stepTextBox = new TextBox { Name = "stepTextBox", Value = "= Fields.Step" };
            propertyNameTextBox = new TextBox { Name = "propertyNameTextBox", Value = "= Fields.PropertyName" };
            valueTextBox = new TextBox { Name = "valueTextBox", Value = "= Fields.Value" };
            table1 = new Table { Name = "table1" };
            table1.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1D)));
            table1.Body.Columns.Add(new TableBodyColumn(Unit.Inch(3D)));
            table1.Body.Columns.Add(new TableBodyColumn(Unit.Inch(3.5D)));
            table1.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.2D)));
            table1.Body.SetCellContent(0, 0, stepTextBox);
            table1.Body.SetCellContent(0, 1, propertyNameTextBox);
            table1.Body.SetCellContent(0, 2, valueTextBox);
            table1.Items.AddRange(new ReportItemBase[] { stepTextBox, propertyNameTextBox, valueTextBox });

            detail = new DetailSection { Name = "detail", Height = Unit.Inch(0.2D) };
            detail.Items.Add(table1);

            Items.AddRange(new ReportItemBase[] { pageHeaderSection1, detail });
            DataSource = objectDataSource1;
            Name = "RawDataReport";
        }
    }
}
