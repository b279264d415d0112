// Stand-in for Telerik Reporting (Telerik.Reporting), which no registry here serves: the report
// document, its sections and items, its parameters and data sources, with the members that the
// program's report designers and report models set. It only holds what it is given;
// Telerik.Reporting.Processing.ReportProcessor writes a report's text items out.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    public interface IReportDocument
    {
        string DocumentName { get; set; }
    }

    public abstract class ReportItemBase
    {
        public string Name { get; set; }
        public string StyleName { get; set; }
        public Style Style { get; } = new Style();
        public ItemCollection Items { get; } = new ItemCollection();
    }

    public class ItemCollection : List<ReportItemBase> { }

    public abstract class ReportItem : ReportItemBase
    {
        public PointU Location { get; set; }
        public SizeU Size { get; set; }
    }

    public abstract class TextItemBase : ReportItem
    {
        /// <summary>Plain text, an expression ("= Parameters.Name.Value") or text with embedded
        /// expressions ("{= Parameters.Name.Value} min").</summary>
        public string Value { get; set; }
        /// <summary>A composite format for the value of an expression, such as "{0:mm:ss}".</summary>
        public string Format { get; set; }
        public bool CanGrow { get; set; }
        public bool Multiline { get; set; }
        public bool TextWrap { get; set; }
        public double Angle { get; set; }
    }

    public class TextBox : TextItemBase { }

    public class HtmlTextBox : TextItemBase { }

    public class Panel : ReportItem { }

    public abstract class SectionBase : ReportItemBase
    {
        public Unit Height { get; set; }
    }

    public class ReportHeaderSection : SectionBase { }
    public class PageHeaderSection : SectionBase { }
    public class PageFooterSection : SectionBase { }
    public class GroupHeaderSection : SectionBase { }
    public class GroupFooterSection : SectionBase { }

    /// <summary>The section repeated for each row of the report's data source.</summary>
    public class DetailSection : SectionBase { }

    public class Grouping
    {
        public Grouping(string expression) { Expression = expression; }

        public string Expression { get; }
    }

    public abstract class GroupBase
    {
        public string Name { get; set; }
    }

    public class TableGroup : GroupBase
    {
        public ReportItemBase ReportItem { get; set; }
        public List<TableGroup> ChildGroups { get; } = new List<TableGroup>();
        public List<Grouping> Groupings { get; } = new List<Grouping>();
    }

    public class TableBodyColumn
    {
        public TableBodyColumn(Unit width) { Width = width; }

        public Unit Width { get; set; }
    }

    public class TableBodyRow
    {
        public TableBodyRow(Unit height) { Height = height; }

        public Unit Height { get; set; }
    }

    public class TableBody
    {
        private readonly Dictionary<(int Row, int Column), ReportItem> _Cells = new Dictionary<(int Row, int Column), ReportItem>();

        public Collection<TableBodyColumn> Columns { get; } = new Collection<TableBodyColumn>();
        public Collection<TableBodyRow> Rows { get; } = new Collection<TableBodyRow>();

        public void SetCellContent(int rowIndex, int columnIndex, ReportItem item)
        {
            _Cells[(rowIndex, columnIndex)] = item;
        }

        /// <summary>The cell items row by row, left to right.</summary>
        internal IEnumerable<ReportItem> Cells => _Cells.OrderBy(x => x.Key.Row).ThenBy(x => x.Key.Column).Select(x => x.Value);
    }

    public class Table : ReportItem
    {
        public TableBody Body { get; } = new TableBody();
        public List<TableGroup> ColumnGroups { get; } = new List<TableGroup>();
        public List<TableGroup> RowGroups { get; } = new List<TableGroup>();
        public bool ColumnHeadersPrintOnEveryPage { get; set; }
        public bool RowHeadersPrintOnEveryPage { get; set; }
    }

    public class ReportParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
        public bool AllowNull { get; set; }
        public bool Mergeable { get; set; }
    }

    public class ReportParameterCollection : List<ReportParameter>
    {
        /// <summary>The parameter of that name, or null when the report has none.</summary>
        public ReportParameter this[string name] => this.FirstOrDefault(x => x.Name == name);
    }

    public class PageSettings
    {
        // Kept as a number, so that a report whose designer sets no paper can be made where
        // System.Drawing.Printing is not at hand.
        private int _PaperKind;

        public bool Landscape { get; set; }
        public MarginsU Margins { get; set; }
        public System.Drawing.Printing.PaperKind PaperKind { get => (System.Drawing.Printing.PaperKind)_PaperKind; set => _PaperKind = (int)value; }
    }

    public class Report : ReportItemBase, IReportDocument, ISupportInitialize
    {
        public string DocumentName { get; set; }
        /// <summary>The rows the detail section is repeated for: an ObjectDataSource or a list.</summary>
        public object DataSource { get; set; }
        public PageSettings PageSettings { get; } = new PageSettings();
        public ReportParameterCollection ReportParameters { get; } = new ReportParameterCollection();
        public List<StyleRule> StyleSheet { get; } = new List<StyleRule>();
        public Unit Width { get; set; }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Several reports rendered one after another as one document.</summary>
    public class ReportBook : IReportDocument
    {
        public string DocumentName { get; set; }
        public List<Report> Reports { get; } = new List<Report>();
    }

    public class ObjectDataSourceParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ObjectDataSourceParameterCollection : List<ObjectDataSourceParameter>
    {
        public ObjectDataSourceParameter this[string name] => this.FirstOrDefault(x => x.Name == name);
    }

    /// <summary>Hands a report the objects it lists.</summary>
    public class ObjectDataSource
    {
        public string Name { get; set; }
        public object DataSource { get; set; }
        public ObjectDataSourceParameterCollection Parameters { get; } = new ObjectDataSourceParameterCollection();
    }

    public abstract class ReportSource { }

    public class InstanceReportSource : ReportSource
    {
        public IReportDocument ReportDocument { get; set; }
    }
}
