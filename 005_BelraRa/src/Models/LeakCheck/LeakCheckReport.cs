/*
 * Lays out the leak check report in code: a bold title header over a detail table with one bound
 * column per field, fed by an object data source.
 */
using BelraRa.Modules.LeakCheck.Models;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace BelraRa.Models.LeakCheck
{
    /// <summary>
    /// The leak check report: one row per inlet position that was checked, with its pressures, the
    /// leak and the elapsed time, for the LeakCheckModel given to objectDataSource1.
    /// </summary>
    public class LeakCheckReport : Telerik.Reporting.Report
    {
        internal ObjectDataSource objectDataSource1;

        public LeakCheckReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each field name yields a text box whose value is "= Fields." plus that name, for example
        /// "= Fields.Elapsed", so the names must match members of the rows.
        /// </summary>
        private void InitializeComponent()
        {
            // The rows come from LeakCheckObjectDataSource (its Select method) with the model as its
            // parameter.
            objectDataSource1 = new ObjectDataSource { Name = "objectDataSource1", DataSource = typeof(LeakCheckObjectDataSource) };
            objectDataSource1.Parameters.Add(new ObjectDataSourceParameter { Name = "obj" });

            PageHeaderSection pageHeaderSection1 = new PageHeaderSection { Name = "pageHeaderSection1", Height = Unit.Inch(0.4D) };
            TextBox titleTextBox = new TextBox { Name = "titleTextBox", Value = "Leak Check", Size = new SizeU(Unit.Inch(7.5D), Unit.Inch(0.3D)) };
            titleTextBox.Style.Font.Size = Unit.Point(16D);
            titleTextBox.Style.Font.Bold = true;
            pageHeaderSection1.Items.Add(titleTextBox);

            string[] fields = { "Inlet", "Position", "StartPressure", "EvacuationPressure", "EquilibrationPressure", "EndPressure", "LeakPsid", "Elapsed" };
            Table table1 = new Table { Name = "table1" };
            table1.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.2D)));
            for (int column = 0; column < fields.Length; column++)
            {
                TextBox textBox = new TextBox { Name = fields[column] + "TextBox", Value = "= Fields." + fields[column] };
                table1.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.9D)));
                table1.Body.SetCellContent(0, column, textBox);
                table1.Items.Add(textBox);
            }

            DetailSection detail = new DetailSection { Name = "detail", Height = Unit.Inch(0.2D) };
            detail.Items.Add(table1);

            Items.AddRange(new ReportItemBase[] { pageHeaderSection1, detail });
            DataSource = objectDataSource1;
            Name = "LeakCheckReport";
        }
    }
}
