// Stand-in for Telerik Reporting's renderer (Telerik.Reporting.Processing), which no registry
// here serves. It does no layout: it writes each text item of a report, with its value worked
// out, one line per item (the detail section once per data row), into a plain PDF for "PDF" and
// a tab-separated text for any other format.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Telerik.Reporting.Processing
{
    public class RenderingResult
    {
        public RenderingResult(byte[] documentBytes, string documentName, string extension, string mimeType)
        {
            DocumentBytes = documentBytes;
            DocumentName = documentName;
            Extension = extension;
            MimeType = mimeType;
        }

        public byte[] DocumentBytes { get; }
        public string DocumentName { get; }
        public string Extension { get; }
        public string MimeType { get; }
    }

    public class ReportProcessor
    {
        /// <summary>
        /// This stub never reads deviceInfo, and the cast below throws unless the source is an
        /// InstanceReportSource. Telerik's processor reads rendering settings from deviceInfo and
        /// also accepts other kinds of report source.
        /// </summary>
        public RenderingResult RenderReport(string format, ReportSource reportSource, Hashtable deviceInfo)
        {
            IReportDocument document = ((InstanceReportSource)reportSource).ReportDocument;
            IEnumerable<Report> reports = document is ReportBook book ? book.Reports : new[] { (Report)document };
            var lines = new List<string>();
            foreach (Report report in reports)
                lines.AddRange(ReportText.Lines(report));

            bool isPdf = string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase);
            byte[] bytes = isPdf ? PlainPdf.Write(lines) : Encoding.UTF8.GetBytes(string.Join(Environment.NewLine, lines));
            return new RenderingResult(bytes, document.DocumentName, format.ToLowerInvariant(), isPdf ? "application/pdf" : "text/plain");
        }
    }

    /// <summary>Works out the text of a report's items.</summary>
    internal static class ReportText
    {
        private static readonly Type[] SectionOrder =
        {
            typeof(ReportHeaderSection), typeof(PageHeaderSection), typeof(GroupHeaderSection),
            typeof(DetailSection), typeof(GroupFooterSection), typeof(PageFooterSection)
        };

        internal static IEnumerable<string> Lines(Report report)
        {
            // Sections in the order a page shows them, whatever order the designer added them in.
            foreach (SectionBase section in report.Items.OfType<SectionBase>().OrderBy(x => Array.IndexOf(SectionOrder, x.GetType())))
            {
                if (section is DetailSection && Rows(report.DataSource) is IEnumerable rows)
                {
                    foreach (object row in rows)
                        foreach (string line in ItemLines(section, report, row))
                            yield return line;
                }
                else
                {
                    // Header, footer and group sections are written once here, with no row.
                    // Telerik repeats page sections on every page and group sections for every
                    // group.
                    foreach (string line in ItemLines(section, report, null))
                        yield return line;
                }
            }
        }

        private static IEnumerable Rows(object dataSource)
        {
            return dataSource is ObjectDataSource objectDataSource ? Select(objectDataSource) : dataSource as IEnumerable;
        }

        /// <summary>
        /// The rows of an object data source: its list, or what the select method of its type (or
        /// object) returns, the one whose parameters it names all, with the most of them.
        /// </summary>
        private static IEnumerable Select(ObjectDataSource objectDataSource)
        {
            if (objectDataSource.DataSource is IEnumerable rows)
                return rows;
            Type type = objectDataSource.DataSource as Type ?? objectDataSource.DataSource?.GetType();
            var method = type?.GetMethods()
                .Where(m => m.GetCustomAttributes(typeof(DataObjectMethodAttribute), true).Cast<DataObjectMethodAttribute>().Any(a => a.MethodType == DataObjectMethodType.Select))
                .Where(m => m.GetParameters().All(p => objectDataSource.Parameters[p.Name] != null))
                .OrderByDescending(m => m.GetParameters().Length)
                .FirstOrDefault();
            if (method == null)
                return null;
            object target = method.IsStatic ? null : objectDataSource.DataSource is Type ? Activator.CreateInstance(type) : objectDataSource.DataSource;
            return method.Invoke(target, method.GetParameters().Select(p => objectDataSource.Parameters[p.Name].Value).ToArray()) as IEnumerable;
        }

        /// <summary>One line per text item; a table gives one tab-separated line per level of its
        /// column (then row) groups' header cells, then one per body row.</summary>
        private static IEnumerable<string> ItemLines(ReportItemBase item, Report report, object row)
        {
            if (item is Table table)
            {
                foreach (List<TableGroup> groups in new[] { table.ColumnGroups, table.RowGroups })
                    for (var level = groups; level.Count > 0; level = level.SelectMany(x => x.ChildGroups).ToList())
                        if (level.Any(x => x.ReportItem != null))
                            yield return string.Join("\t", level.Where(x => x.ReportItem != null).Select(x => Cell(x.ReportItem, report, row)));
                // Body cells are written once, with the report's current row. Telerik repeats a
                // table's body for each record of the table's own data.
                var cells = table.Body.Cells.ToList();
                int columns = Math.Max(1, table.Body.Columns.Count);
                for (int i = 0; i < cells.Count; i += columns)
                    yield return string.Join("\t", cells.Skip(i).Take(columns).Select(x => Cell(x, report, row)));
                yield break;
            }
            if (item is TextItemBase textItem && textItem.Style.Visible)
                yield return Text(textItem, report, row);
            foreach (ReportItemBase child in item.Items)
                foreach (string line in ItemLines(child, report, row))
                    yield return line;
        }

        private static string Cell(ReportItemBase item, Report report, object row)
        {
            return item is TextItemBase text ? Text(text, report, row) : string.Empty;
        }

        internal static string Text(TextItemBase item, Report report, object row)
        {
            string value = item.Value ?? string.Empty;
            if (value.TrimStart().StartsWith("="))
                return Formatted(Evaluate(value.TrimStart().Substring(1), report, row), item.Format);

            // Embedded expressions: "{= Parameters.Volume.Value} cc".
            var text = new StringBuilder();
            int position = 0;
            while (true)
            {
                int start = value.IndexOf("{=", position, StringComparison.Ordinal);
                int end = start < 0 ? -1 : value.IndexOf('}', start);
                if (end < 0)
                    break;
                text.Append(value, position, start - position);
                text.Append(Formatted(Evaluate(value.Substring(start + 2, end - start - 2), report, row), null));
                position = end + 1;
            }
            return text.Append(value.Substring(position)).ToString();
        }

        private static string Formatted(object value, string format)
        {
            if (value == null)
                return string.Empty;
            return string.IsNullOrEmpty(format) ? System.Convert.ToString(value, CultureInfo.CurrentCulture) : string.Format(CultureInfo.CurrentCulture, format, value);
        }

        /// <summary>
        /// The expressions the reports use: Parameters.Name.Value, Fields.Name, "text",
        /// IIf(condition, then, else) and Now().
        /// </summary>
        private static object Evaluate(string expression, Report report, object row)
        {
            expression = expression.Trim();
            if (string.Equals(expression, "Now()", StringComparison.OrdinalIgnoreCase))
                return DateTime.Now;
            if (expression.StartsWith("IIf(", StringComparison.OrdinalIgnoreCase) && expression.EndsWith(")"))
            {
                List<string> arguments = Arguments(expression.Substring(4, expression.Length - 5));
                object condition = Evaluate(arguments[0], report, row);
                bool isTrue = condition is bool b ? b : condition != null && string.Equals(condition.ToString(), "True", StringComparison.OrdinalIgnoreCase);
                return Evaluate(arguments[isTrue ? 1 : 2], report, row);
            }
            if (expression.StartsWith("\"") && expression.EndsWith("\"") && expression.Length > 1)
                return expression.Substring(1, expression.Length - 2);
            if (expression.StartsWith("Parameters.") && expression.EndsWith(".Value"))
                return report.ReportParameters[expression.Substring(11, expression.Length - 17)]?.Value;
            if (expression.StartsWith("Fields.") && row != null)
                return row.GetType().GetProperty(expression.Substring(7))?.GetValue(row);
            // An expression this stub does not recognise comes back as its own text, and so does a
            // Fields reference when there is no row. Telerik evaluates its full expression
            // language.
            return expression;
        }

        private static List<string> Arguments(string text)
        {
            var arguments = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '"') quoted = !quoted;
                else if (!quoted && c == '(') depth++;
                else if (!quoted && c == ')') depth--;
                else if (!quoted && depth == 0 && c == ',')
                {
                    arguments.Add(text.Substring(start, i - start));
                    start = i + 1;
                }
            }
            arguments.Add(text.Substring(start));
            return arguments;
        }
    }

    /// <summary>Writes lines of text as a PDF of letter pages in Helvetica.</summary>
    internal static class PlainPdf
    {
        private const int LinesPerPage = 60;

        internal static byte[] Write(IList<string> lines)
        {
            var pages = new List<IList<string>>();
            for (int i = 0; i < lines.Count || pages.Count == 0; i += LinesPerPage)
                pages.Add(lines.Skip(i).Take(LinesPerPage).ToList());

            // Objects: 1 catalog, 2 page tree, 3 font, then a page and its content per page.
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => $"{4 + 2 * i} 0 R")) + $"] /Count {pages.Count} >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            for (int i = 0; i < pages.Count; i++)
            {
                var content = new StringBuilder("BT /F1 9 Tf 36 756 Td 12 TL\n");
                foreach (string line in pages[i])
                    content.Append('(').Append(Escape(line)).Append(") '\n");
                content.Append("ET");
                objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents {5 + 2 * i} 0 R >>");
                objects.Add($"<< /Length {Latin1.GetByteCount(content.ToString())} >>\nstream\n{content}\nendstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(Latin1.GetByteCount(pdf.ToString()));
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = Latin1.GetByteCount(pdf.ToString());
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append($"{offset:D10} 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Latin1.GetBytes(pdf.ToString());
        }

        private static Encoding Latin1 => Encoding.Latin1;

        private static string Escape(string line)
        {
            var text = new StringBuilder();
            foreach (char c in line.Replace("\t", "    "))
                text.Append(c == '(' || c == ')' || c == '\\' ? "\\" + c : c > 255 ? "?" : c.ToString());
            return text.ToString();
        }
    }
}
