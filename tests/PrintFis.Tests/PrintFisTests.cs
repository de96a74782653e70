/*
 * Runs PrintFis.exe under mono, checks its exit code and standard output, then reads the resulting
 * PDFs back as text with pdftotext. One test prints fifteen values and waits for the print job's
 * file. One expects fourteen arguments to fail. One renders the receipt straight to the temp
 * folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace PrintFis.Tests
{
    public class PrintFisTests
    {
        private static readonly string[] Values = { "KANTAR FISI", "F-1001", "14.12.2026", "09:30", "B-77", "Acme Tarim", "34 ABC 123",
            "42000", "15000", "27000", "1350.50", "860.25", "31 ton", "58 ton", "19 ton" };

        private static (int ExitCode, string Output) Run(string program, params string[] args)
        {
            // Quoting each argument keeps values with spaces, such as "34 ABC 123", as one
            // argument.
            var start = new ProcessStartInfo(program, string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                // Reading all output before WaitForExit keeps a full pipe from stalling the child.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output);
            }
        }

        private static (int ExitCode, string Output) RunPrintFis(string[] args)
        {
            return Run("mono", new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintFis.exe") }.Concat(args).ToArray());
        }

        [Fact]
        public void PrintsTheReceiptOnTheDefaultPrinter()
        {
            // cups-pdf, standing in for the default printer, writes each job to the owner's ~/PDF.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Func<string[]> pdfs = () => Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
            // Files already there are excluded later, so only this run's job is read.
            string[] before = pdfs();

            var result = RunPrintFis(Values);

            Assert.Equal(0, result.ExitCode);
            Assert.Equal("OK", result.Output);
            string text = "";
            // Polls once a second for up to 60 tries until the last value appears, since the job's
            // file can arrive after PrintFis exits.
            for (int i = 0; i < 60 && !text.Contains(Values[14]); i++, Thread.Sleep(1000))
                text = string.Concat(pdfs().Except(before).Select(pdf => Run("pdftotext", pdf, "-").Output));
            Assert.All(Values, value => Assert.Contains(value, text));
        }

        [Fact]
        public void FourteenArgumentsFailWithoutOK()
        {
            // Drops the last value, leaving one short of the heading plus fourteen fields.
            var result = RunPrintFis(Values.Take(14).ToArray());

            Assert.NotEqual(0, result.ExitCode);
            Assert.DoesNotContain("OK", result.Output);
        }

        [Fact]
        public void ReportRenderWritesThePdfToTheTempFolder()
        {
            string file = Path.Combine(Path.GetTempPath(), "KantarFisi.pdf");
            // Removing any old file keeps a leftover from passing the test.
            File.Delete(file);

            new Render().ReportRender();

            Assert.StartsWith("%PDF", File.ReadAllText(file));
            string text = Run("pdftotext", file, "-").Output;
            Assert.Contains("Plaka No", text);
            Assert.Contains("Kalan", text);
        }
    }
}
