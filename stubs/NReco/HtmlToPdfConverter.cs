/*
 * Replacement for NReco.PdfGenerator's HtmlToPdfConverter, which is not served here. NReco wraps the
 * wkhtmltopdf engine; this class hands the HTML to Debian's wkhtmltopdf and returns the PDF bytes.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace NReco.PdfGenerator
{
    public class HtmlToPdfConverter
    {
        public byte[] GeneratePdf(string htmlContent)
        {
            string html = Path.GetTempFileName() + ".html";
            string pdf = Path.ChangeExtension(html, ".pdf");
            File.WriteAllText(html, htmlContent);
            try
            {
                ProcessStartInfo info = new ProcessStartInfo("wkhtmltopdf", "-q --encoding utf-8 \"" + html + "\" \"" + pdf + "\"");
                info.UseShellExecute = false;
                using (Process process = Process.Start(info))
                {
                    process.WaitForExit();
                    if (!File.Exists(pdf))
                    {
                        throw new Exception("wkhtmltopdf failed with exit code " + process.ExitCode);
                    }
                }
                return File.ReadAllBytes(pdf);
            }
            finally
            {
                File.Delete(html);
                File.Delete(pdf);
            }
        }
    }
}
