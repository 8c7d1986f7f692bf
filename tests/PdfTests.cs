/*
 * Checks the PDF export both as one file per message and merged into one file per folder. Text is
 * read with the pdftotext command, and embedded file names with iTextSharp. Source writes messages
 * sent a day apart, each with its own small attachment, and selects their folder as the export
 * source.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Xunit;

namespace MSG_Export.Tests
{
    public class PdfTests
    {
        static string Text(string pdf)
        {
            // The "-" argument sends the text to standard output, which is read in full before the
            // process is disposed.
            ProcessStartInfo info = new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                return process.StandardOutput.ReadToEnd();
            }
        }

        static string[] Embedded(PdfReader reader)
        {
            // If the catalog has no Names dictionary, there are no embedded files.
            PdfDictionary names = (PdfDictionary)PdfReader.GetPdfObject(reader.Catalog.Get(PdfName.Names));
            if (names == null)
            {
                return new string[0];
            }
            // Follows Names, then EmbeddedFiles, then its Names array, which alternates name
            // strings and file spec references. Only the references are kept.
            PdfArray files = (PdfArray)PdfReader.GetPdfObject(((PdfDictionary)PdfReader.GetPdfObject(names.Get(PdfName.Embeddedfiles))).Get(PdfName.Names));
            // Reads each spec's F entry and drops any folder part, treating backslashes as
            // separators.
            return files.ArrayList.OfType<PdfIndirectReference>().Select(spec => ((PdfDictionary)PdfReader.GetPdfObject(spec)).GetAsString(PdfName.F).ToUnicodeString())
                .Select(name => Path.GetFileName(name.Replace('\\', '/'))).ToArray();
        }

        static string Source(params string[] subjects)
        {
            string source = TestUi.NewFolder();
            for (int i = 0; i < subjects.Length; i++)
            {
                // Message i is sent i days after the first and carries note<i>.txt containing
                // "attached <i>".
                TestMsg.Write(Path.Combine(source, "m" + i + ".msg"), subjects[i], "Ann Lee", "ann@example.org", "bob@example.org", new DateTime(2024, 3, 5 + i, 9, 30, 0),
                    "Body of " + subjects[i], null, ("note" + i + ".txt", Encoding.ASCII.GetBytes("attached " + i)));
            }
            TestUi.Source(false, source);
            return source;
        }

        [Fact]
        public void SeparatePdf_HoldsHeaderAndBody_AndEmbedsItsAttachment()
        {
            Source("Quarterly report");
            string destination = TestUi.NewFolder();
            TestUi.Export("PDF", "Subject", destination);

            string pdf = Directory.GetFiles(destination, "*.pdf", SearchOption.AllDirectories).Single();
            // Subject naming gives the PDF the subject's name.
            Assert.Equal("Quarterly report.pdf", Path.GetFileName(pdf));
            string text = Text(pdf);
            Assert.Contains("ann@example.org", text);
            Assert.Contains("Subject", text);
            Assert.Contains("Body of Quarterly report", text);
            Assert.Equal(new[] { "note0.txt" }, Embedded(new PdfReader(pdf)));
            // No folder sits beside the PDF, because its attachment is embedded.
            Assert.Empty(Directory.GetDirectories(Path.GetDirectoryName(pdf)));
        }

        [Fact]
        public void SinglePdf_MergesTheFoldersMessages_WithAttachmentsEmbeddedOrBeside()
        {
            string source = Source("First note", "Second note");
            string destination = TestUi.NewFolder();
            // Single-PDF mode needs no naming option, and the file takes the source folder's name.
            TestUi.Export("PDF", null, destination, form => TestUi.Find<RadioButton>(form, "rdb_single_pdf").Checked = true);

            string pdf = Directory.GetFiles(destination, "*.pdf", SearchOption.AllDirectories).Single();
            Assert.Equal(Path.GetFileName(source) + ".pdf", Path.GetFileName(pdf));
            PdfReader reader = new PdfReader(pdf);
            // One page per message here, two pages in all.
            Assert.Equal(2, reader.NumberOfPages);
            Assert.Equal(new[] { "note0.txt", "note1.txt" }, Embedded(reader).OrderBy(n => n));
            string text = Text(pdf);
            Assert.Contains("Body of First note", text);
            Assert.Contains("Body of Second note", text);

            destination = TestUi.NewFolder();
            TestUi.Export("PDF", null, destination, form =>
            {
                TestUi.Find<RadioButton>(form, "rdb_single_pdf").Checked = true;
                // rdb_not_embed writes the attachments into an Attachment folder beside the PDF
                // instead of embedding them.
                TestUi.Find<RadioButton>(form, "rdb_not_embed").Checked = true;
            });
            pdf = Directory.GetFiles(destination, "*.pdf", SearchOption.AllDirectories).Single();
            Assert.Empty(Embedded(new PdfReader(pdf)));
            Assert.Equal(new[] { "note0.txt", "note1.txt" }, Directory.GetFiles(Path.Combine(Path.GetDirectoryName(pdf), "Attachment")).Select(Path.GetFileName).OrderBy(n => n));
        }
    }
}
