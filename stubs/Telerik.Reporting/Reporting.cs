// Stand-in for Telerik Reporting, the reporting engine, which is not served here. It holds only the
// members that PrintFis calls: a report's text boxes are printed on a printer page, or written to a
// plain one-page PDF in the standard Helvetica font.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Drawing
{
    public struct Unit
    {
        public double Inches;

        public static Unit Cm(double value)
        {
            return new Unit { Inches = value / 2.54 };
        }
    }
}

namespace Telerik.Reporting
{
    public class ReportParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class TextBox
    {
        public Unit Left { get; set; }
        public Unit Top { get; set; }
        // Literal text, or "= Parameters.NAME.Value" for the value of the report's parameter NAME.
        public string Value { get; set; }
    }

    public class Report
    {
        public string Name { get; set; }
        public List<ReportParameter> ReportParameters { get; } = new List<ReportParameter>();
        public List<TextBox> Items { get; } = new List<TextBox>();

        // The text of each box, as both printing and rendering show it.
        internal IEnumerable<(TextBox Box, string Text)> Evaluate()
        {
            foreach (TextBox box in Items)
            {
                Match match = Regex.Match(box.Value, @"^=\s*Parameters\.(\w+)\.Value$");
                yield return (box, match.Success
                    ? Convert.ToString(ReportParameters.First(p => p.Name == match.Groups[1].Value).Value)
                    : box.Value);
            }
        }
    }

    public abstract class ReportSource
    {
        internal abstract Report GetReport();
    }

    public class InstanceReportSource : ReportSource
    {
        public Report ReportDocument { get; set; }

        internal override Report GetReport()
        {
            return ReportDocument;
        }
    }

    public class TypeReportSource : ReportSource
    {
        public string TypeName { get; set; }

        internal override Report GetReport()
        {
            return (Report)Activator.CreateInstance(Type.GetType(TypeName, true));
        }
    }
}

namespace Telerik.Reporting.Processing
{
    public class RenderingResult
    {
        public string DocumentName { get; set; }
        public string Extension { get; set; }
        public byte[] DocumentBytes { get; set; }
    }

    public class ReportProcessor
    {
        public PrintController PrintController { get; set; }

        public void PrintReport(ReportSource reportSource, PrinterSettings printerSettings)
        {
            var items = reportSource.GetReport().Evaluate().ToList();
            using (var document = new PrintDocument { PrinterSettings = printerSettings, PrintController = PrintController })
            using (var font = new Font(FontFamily.GenericSansSerif, 10))
            {
                // A printer page measures in hundredths of an inch.
                document.PrintPage += (sender, e) =>
                {
                    foreach (var item in items)
                        e.Graphics.DrawString(item.Text, font, Brushes.Black, (float)(item.Box.Left.Inches * 100), (float)(item.Box.Top.Inches * 100));
                };
                document.Print();
            }
        }

        // Writes a PDF whatever the format: one A4 page, measured in points from its lower left corner.
        public RenderingResult RenderReport(string format, ReportSource reportSource, Hashtable deviceInfo)
        {
            Report report = reportSource.GetReport();
            var content = new StringBuilder();
            foreach (var item in report.Evaluate())
                content.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 10 Tf {0:0.##} {1:0.##} Td ({2}) Tj ET\n", item.Box.Left.Inches * 72,
                    832 - item.Box.Top.Inches * 72, item.Text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)"));
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "endstream"
            };
            // Latin-1 writes one byte a character, so string lengths are byte offsets.
            var pdf = new StringBuilder("%PDF-1.4\n");
            var xref = new StringBuilder("xref\n0 " + (objects.Length + 1) + "\n0000000000 65535 f \n");
            for (int i = 0; i < objects.Length; i++)
            {
                xref.Append(pdf.Length.ToString("D10")).Append(" 00000 n \n");
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            string trailer = "trailer\n<< /Size " + (objects.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + pdf.Length + "\n%%EOF\n";
            pdf.Append(xref).Append(trailer);
            return new RenderingResult { DocumentName = report.Name, Extension = "pdf", DocumentBytes = Encoding.GetEncoding(28591).GetBytes(pdf.ToString()) };
        }
    }
}
