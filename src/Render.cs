/*
 * Fills the KantarFisi report with fifteen caller-supplied strings and prints it on the machine's
 * default printer, and can separately render the same report type to a PDF file in the temp
 * folder. printToDefaultPrinter first asks GetDefaultPrinter for a printer name, then wraps the
 * filled report in an InstanceReportSource and hands it to a ReportProcessor. Each method builds
 * its own processor and settings, so no state is shared between calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Configuration;
using System.Drawing.Printing;
using static PrintFis.Program;
using Telerik.Reporting.Processing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace PrintFis
{
    public class Render
    {
        public object ConfigurationManager { get; private set; }

        public void ReportRender()
        {
            // For simplicity use here the default ReportProcessor
            ReportProcessor reportProcessor = new ReportProcessor();
            System.Collections.Hashtable deviceInfo = new System.Collections.Hashtable();

            TypeReportSource typereportSource1 =
new TypeReportSource();
            // The report type is resolved from this assembly-qualified name at run time, so
            // renaming the class, namespace or assembly, or changing its version, breaks the
            // lookup.
            typereportSource1.TypeName =
"PrintFis.KantarFisi, PrintFis, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null";

            // An empty deviceInfo leaves the PDF renderer on its default settings.
            var renderingResult = reportProcessor.RenderReport("PDF", typereportSource1, deviceInfo);
            
            // A result whose DocumentName is "A" and Extension "pdf" becomes "A.pdf" inside the
            // user's temp folder.
            string fileName = renderingResult.DocumentName + "." + renderingResult.Extension;
            string path = Path.GetTempPath();
            string filePath = Path.Combine(path, fileName);


            // FileMode.Create overwrites an existing file of the same name, so repeated renders
            // replace one temp file.
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                fs.Write(renderingResult.DocumentBytes, 0, renderingResult.DocumentBytes.Length);
            }
        }
        

        public void printToDefaultPrinter(string Baslik, string FisNo, string Tarih, string Saat, string BelgeNo
            , string FirmaAdi, string PlakaNo, string Toplam, string Dara, string Net, string Tutar, string Bakiye
            , string BelgeMik, string BelgeTopDok, string BelgeKalanMik )
        {

            PrinterSettings settings = new PrinterSettings();
            // If no installed printer is marked default, this becomes an empty string.
            settings.PrinterName = GetDefaultPrinter();
        

            // For simplicity use here the default ReportProcessor
            ReportProcessor reportProcessor = new ReportProcessor();
            // StandardPrintController sends the job without the progress dialog the default
            // controller shows.
            reportProcessor.PrintController = new StandardPrintController();

            var instanceReportSource = new InstanceReportSource();
            var report = new KantarFisi()
            {
                
            };
            
            // Each lookup needs an exact, case-sensitive match with a parameter defined in the
            // report; if none matches, FirstOrDefault returns null and setting Value throws.
            report.ReportParameters.FirstOrDefault(rp => rp.Name == "Baslik").Value = Baslik;
            report.ReportParameters.FirstOrDefault(rp => rp.Name == "FisNo").Value = FisNo;
            report.ReportParameters.FirstOrDefault(rp => rp.Name == "Tarih").Value = Tarih;
            report.ReportParameters.FirstOrDefault(rp => rp.Name == "Saat").Value = Saat;
            report.ReportParameters.FirstOrDefault(rp => rp.Name == "BelgeNo").Value = BelgeNo;
            report.ReportParameters.FirstOrDefault(rp => rp.Name == "FirmaAdi").Value = FirmaAdi;
            report.ReportParameters.FirstOrDefault(rp => rp.Name == "PlakaNo").Value = PlakaNo;
            report.ReportParameters.FirstOrDefault(rp => rp.Name == "Toplam").Value = Toplam;
            report.ReportParameters.FirstOrDefault(rp => rp.Name == "Dara").Value = Dara;
            report.ReportParameters.FirstOrDefault(rp => rp.Name == "Net").Value = Net;
            report.ReportParameters.FirstOrDefault(rp => rp.Name == "Tutar").Value = Tutar;
            report.ReportParameters.FirstOrDefault(rp => rp.Name == "Bakiye").Value = Bakiye;
            report.ReportParameters.FirstOrDefault(rp => rp.Name == "BelgeMik").Value = BelgeMik;
            report.ReportParameters.FirstOrDefault(rp => rp.Name == "BelgeTopDok").Value = BelgeTopDok;
            report.ReportParameters.FirstOrDefault(rp => rp.Name == "BelgeKalanMik").Value = BelgeKalanMik;

         
            instanceReportSource.ReportDocument = report;
            reportProcessor.PrintReport(instanceReportSource, settings);
        }
        // getting the name of default printer
        private String GetDefaultPrinter()
        {
            var settings = new PrinterSettings();

            // Each installed name is tried on a scratch PrinterSettings so IsDefaultPrinter can be
            // read, and the first default found is returned.
            foreach (var printer in PrinterSettings.InstalledPrinters)
            {
                settings.PrinterName = printer.ToString();

                if (settings.IsDefaultPrinter)
                    return settings.PrinterName;
            }

            return string.Empty;
        }
    }
}
