// Stand-in for Microsoft.Reporting.WebForms.LocalReport (Microsoft.ReportViewer.WebForms): renders a plain .rdlc to PDF
// through PDFsharp. It draws the body's text boxes outside tables, then each Table (RDL 2005 form): its header row and
// one row per data source row, the cells' values being literals, Fields!Name.Value (the row object's property named by
// the field's DataField), Parameters!Name.Value, or '&' joins of those.
namespace Microsoft.Reporting.WebForms
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Xml.Linq;
    using PdfSharp.Drawing;
    using PdfSharp.Fonts;
    using PdfSharp.Pdf;
    using PdfSharp.Snippets.Font;

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class LocalReport
    {
        /// <summary>
        /// Every side gets this fixed margin; the report's own margin settings are not read,
        /// whereas the real renderer lays the page out within them.
        /// </summary>
        private const double Margin = 42; // points (1.5 cm)
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private XNamespace _ns;

        static LocalReport()
        {
            // PDFsharp has no system fonts on Linux: its package's fail-safe resolver serves the Segoe WP fonts it carries.
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new FailsafeFontResolver();
        }

        public string ReportPath { get; set; }

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        public void SetParameters(ReportParameter parameter)
        {
            _parameters[parameter.Name] = parameter.Value;
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter parameter in parameters)
                SetParameters(parameter);
        }

        /// <summary>Renders the report; "PDF" is the only format.</summary>
        public byte[] Render(string format)
        {
            // Only PDF renders here; the real LocalReport also accepts other formats, such as
            // Excel and Image.
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Rendering format not supported: " + format);
            XDocument rdl;
            using (Stream stream = File.OpenRead(ReportPath))
                rdl = XDocument.Load(stream);
            _ns = rdl.Root.Name.Namespace;
            // A missing or unreadable PageWidth or PageHeight gives an A4 landscape page here,
            // while RDL itself defaults to a page 8.5 by 11 inches.
            var page = new Page(this, Size(rdl.Root.Element(_ns + "PageWidth"), 842), Size(rdl.Root.Element(_ns + "PageHeight"), 595));
            XElement body = rdl.Root.Element(_ns + "Body");
            // Each free text box gets a full-width line of its own, in document order; its
            // position, size and style are ignored, unlike the real renderer, which places it
            // where the report puts it.
            foreach (XElement textbox in body.Descendants(_ns + "Textbox").Where(t => !t.Ancestors(_ns + "Table").Any()))
                page.Line(new[] { Eval(textbox, null, null) }, new[] { page.Width }, page.Bold);
            foreach (XElement table in body.Descendants(_ns + "Table"))
                DrawTable(page, rdl, table);
            using (var output = new MemoryStream())
            {
                page.Document.Save(output, false);
                return output.ToArray();
            }
        }

        private void DrawTable(Page page, XDocument rdl, XElement table)
        {
            string dataSetName = (string)table.Element(_ns + "DataSetName");
            XElement dataSet = rdl.Descendants(_ns + "DataSet").First(d => (string)d.Attribute("Name") == dataSetName);
            ReportDataSource source = DataSources.FirstOrDefault(s => s.Name == dataSetName);
            if (source == null)
                throw new InvalidOperationException("A data source instance has not been supplied for the data source '" + dataSetName + "'.");
            Dictionary<string, string> fields = dataSet.Descendants(_ns + "Field")
                .ToDictionary(f => (string)f.Attribute("Name"), f => (string)f.Element(_ns + "DataField"));
            double[] widths = table.Descendants(_ns + "TableColumn").Select(c => Size(c.Element(_ns + "Width"), 72)).ToArray();
            // Columns too wide for the page are shrunk together to fit: 900 points of columns on
            // the 758 points left by a 842-point page are scaled by about 0.84. The real renderer
            // keeps the widths and carries the overflow onto further pages.
            double scale = Math.Min(1, page.Width / widths.Sum());
            widths = widths.Select(w => w * scale).ToArray();
            Func<string, XElement[]> cells = part => table.Element(_ns + part)?.Descendants(_ns + "TableRow").First().Descendants(_ns + "Textbox").ToArray() ?? new XElement[0];
            XElement[] header = cells("Header"), details = cells("Details");
            string[] headerTexts = header.Select(t => Eval(t, null, null)).ToArray();
            page.Header = () => page.Line(headerTexts, widths, page.Bold);
            page.Header();
            foreach (object row in (IEnumerable)source.Value ?? new object[0])
                page.Line(details.Select(t => Eval(t, row, fields)).ToArray(), widths, page.Regular);
            page.Header = null;
        }

        /// <summary>The value of a text box: literals, Fields!X.Value, Parameters!X.Value, joined by '&amp;'.</summary>
        private string Eval(XElement textbox, object row, Dictionary<string, string> fields)
        {
            string value = (string)textbox.Element(_ns + "Value") ?? string.Empty;
            if (!value.StartsWith("="))
                return value;
            var text = new System.Text.StringBuilder();
            foreach (Match token in Regex.Matches(value.Substring(1), "\"(?:[^\"]|\"\")*\"|[^&]+"))
            {
                string term = token.Value.Trim();
                Match reference = Regex.Match(term, @"^(Fields|Parameters)!(\w+)\.Value$");
                if (term.StartsWith("\""))
                    text.Append(term.Substring(1, term.Length - 2).Replace("\"\"", "\""));
                else if (reference.Success && reference.Groups[1].Value == "Parameters")
                    text.Append(_parameters.TryGetValue(reference.Groups[2].Value, out string parameter) ? parameter : string.Empty);
                else if (reference.Success && row != null)
                {
                    string member = fields.TryGetValue(reference.Groups[2].Value, out string dataField) ? dataField : reference.Groups[2].Value;
                    PropertyInfo property = row.GetType().GetProperty(member, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    text.Append(Convert.ToString(property?.GetValue(row), CultureInfo.CurrentCulture));
                }
                else
                    text.Append(term);
            }
            return text.ToString();
        }

        /// <summary>An RDL size ("2.5cm", "10mm", "1in", "12pt") in points.</summary>
        private static double Size(XElement size, double otherwise)
        {
            Match m = Regex.Match((string)size ?? string.Empty, @"^\s*([\d.]+)\s*(cm|mm|in|pt)\s*$");
            if (!m.Success)
                return otherwise;
            double n = double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
            switch (m.Groups[2].Value)
            {
                case "cm": return n * 72 / 2.54;
                case "mm": return n * 72 / 25.4;
                case "in": return n * 72;
                default: return n;
            }
        }

        /// <summary>The pages being written: lines of cells, wrapped within their widths, a new page when full.</summary>
        private class Page
        {
            public readonly PdfDocument Document = new PdfDocument();
            /// <summary>
            /// Every cell uses one of these two fonts, bold for headers and free text boxes and
            /// regular for detail rows; the report's text box styles are ignored.
            /// </summary>
            public readonly XFont Regular = new XFont("Arial", 9);
            public readonly XFont Bold = new XFont("Arial", 9, XFontStyleEx.Bold);
            public readonly double Width;
            public Action Header;
            private readonly double _width, _height;
            private XGraphics _gfx;
            private double _y;

            public Page(LocalReport report, double width, double height)
            {
                Document.Info.Title = Path.GetFileNameWithoutExtension(report.ReportPath);
                _width = width;
                _height = height;
                Width = width - 2 * Margin;
                NewPage();
            }

            private void NewPage()
            {
                _gfx?.Dispose();
                PdfPage page = Document.AddPage();
                page.Width = XUnit.FromPoint(_width);
                page.Height = XUnit.FromPoint(_height);
                _gfx = XGraphics.FromPdfPage(page);
                _y = Margin;
            }

            public void Line(string[] texts, double[] widths, XFont font)
            {
                List<string>[] cells = texts.Select((t, i) => Wrap(t, i < widths.Length ? widths[i] - 4 : Width, font)).ToArray();
                double lineHeight = font.GetHeight(), height = cells.Max(c => c.Count) * lineHeight + 4;
                if (_y + height > _height - Margin && _y > Margin)
                {
                    NewPage();
                    Header?.Invoke();
                }
                double x = Margin;
                for (int i = 0; i < cells.Length; i++)
                {
                    for (int l = 0; l < cells[i].Count; l++)
                        _gfx.DrawString(cells[i][l], font, XBrushes.Black, x + 2, _y + 2 + (l + 1) * lineHeight - font.GetHeight() / 4);
                    x += i < widths.Length ? widths[i] : 0;
                }
                _y += height;
                _gfx.DrawLine(XPens.Gray, Margin, _y, Margin + Width, _y);
            }

            private List<string> Wrap(string text, double width, XFont font)
            {
                var lines = new List<string>();
                foreach (string paragraph in (text ?? string.Empty).Replace("\r", string.Empty).Split('\n'))
                {
                    string line = string.Empty;
                    foreach (string word in paragraph.Split(' '))
                    {
                        string next = line.Length == 0 ? word : line + " " + word;
                        if (line.Length > 0 && _gfx.MeasureString(next, font).Width > width)
                        {
                            lines.Add(line);
                            next = word;
                        }
                        while (next.Length > 1 && _gfx.MeasureString(next, font).Width > width)
                        {
                            int cut = next.Length - 1;
                            while (cut > 1 && _gfx.MeasureString(next.Substring(0, cut), font).Width > width)
                                cut--;
                            lines.Add(next.Substring(0, cut));
                            next = next.Substring(cut);
                        }
                        line = next;
                    }
                    lines.Add(line);
                }
                return lines;
            }
        }
    }
}
