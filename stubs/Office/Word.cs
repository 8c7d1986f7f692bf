/*
 * Plain stand-in for Microsoft Word's interop (Microsoft.Office.Interop.Word): Word is a host program that
 * can't run here. A Document holds the text of the file it opened (an HTML file, tags stripped and entities
 * decoded, one line a paragraph) and writes it out: SaveAs as RTF, or as HTML for a .doc (Word opens HTML
 * saved as .doc, and so does Documents.Open here); ExportAsFixedFormat writes an XPS package (zip made with
 * SharpZipLib) whose pages hold the text as Glyphs in the system's DejaVu Sans font, embedded in the package.
 * Images are not kept, so InlineShapes is empty; Activate, Close, Quit and the view type do nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat { wdFormatDocument, wdFormatRTF }
    public enum WdViewType { wdPrintView }
    public enum WdExportFormat { wdExportFormatXPS }
    public enum WdExportOptimizeFor { wdExportOptimizeForPrint }
    public enum WdExportRange { wdExportAllDocument }
    public enum WdExportItem { wdExportDocumentContent }
    public enum WdExportCreateBookmarks { wdExportCreateWordBookmarks }

    public interface _Application
    {
        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public class Application : _Application
    {
        public Documents Documents = new Documents();
        public bool Visible;

        public void Quit()
        {
        }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
        }
    }

    public class Documents
    {
        public Document Add(object Template, object NewTemplate, object DocumentType, object Visible)
        {
            // Ignores all four arguments and returns an empty document, where Word bases a new
            // document on the given template.
            return new Document();
        }

        public Document Open(string FileName)
        {
            Document doc = new Document();
            // Reads the file as text and treats it as HTML whatever its format, where Word detects
            // and converts formats such as .docx or RTF; all markup is dropped, so no formatting
            // or table layout survives.
            string html = Regex.Replace(File.ReadAllText(FileName), @"<(head|style|script)\b.*?</\1\s*>|<!--.*?-->", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"\s+", " ");
            html = Regex.Replace(html, @"<br\b[^>]*>|</(p|div|tr|li|h\d|table)\s*>", "\n", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<t[dh]\b[^>]*>", " ", RegexOptions.IgnoreCase);
            string text = WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", ""));
            doc.Content.Text = Regex.Replace(Regex.Replace(text, @"[ \t\u00a0]*\n[ \t\u00a0]*", "\n"), @"\n{3,}", "\n\n").Trim();
            return doc;
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            // Only FileName is used; the other arguments, passwords and ReadOnly included, are
            // ignored, where Word honours them.
            return Open((string)FileName);
        }
    }

    public interface _Document
    {
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public class Document : _Document
    {
        public Range Content = new Range();
        public List<InlineShape> InlineShapes = new List<InlineShape>();
        public Window ActiveWindow = new Window();

        public void Activate()
        {
        }

        public void Close(bool SaveChanges)
        {
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
        }

        private string[] Paragraphs()
        {
            return Content.Text.Replace("\r\n", "\n").Split('\n');
        }

        public void SaveAs(string FileName, WdSaveFormat FileFormat)
        {
            StringBuilder sb = new StringBuilder();
            if (FileFormat == WdSaveFormat.wdFormatRTF)
            {
                // Writes plain paragraphs in one fixed font; unlike an RTF saved by Word, no
                // formatting, images or tables of the document are kept.
                sb.Append(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Calibri;}}\f0\fs22" + "\n");
                foreach (string line in Paragraphs())
                {
                    foreach (char c in line)
                    {
                        if (c == '\\' || c == '{' || c == '}')
                        {
                            sb.Append('\\').Append(c);
                        }
                        else if (c == '\t')
                        {
                            sb.Append(@"\tab ");
                        }
                        else if (c > 127)
                        {
                            sb.Append(@"\u" + (short)c + "?");
                        }
                        else
                        {
                            sb.Append(c);
                        }
                    }
                    sb.Append("\\par\n");
                }
                sb.Append("}");
            }
            else
            {
                sb.Append("<html><head><meta charset=\"utf-8\"></head><body>\n");
                foreach (string line in Paragraphs())
                {
                    sb.Append("<p>" + line.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;") + "</p>\n");
                }
                sb.Append("</body></html>");
            }
            File.WriteAllText(FileName, sb.ToString());
        }

        /// <summary>
        /// ExportFormat, OpenAfterExport, Range, From, To and the other options are ignored and the
        /// whole text is always exported, where Word limits a wdExportFromTo export to pages From
        /// through To and opens the file when OpenAfterExport is true.
        /// </summary>
        public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport,
            WdExportOptimizeFor OptimizeFor, WdExportRange Range, int From, int To, WdExportItem Item, bool IncludeDocProps,
            bool KeepIRM, WdExportCreateBookmarks CreateBookmarks, bool DocStructureTags, bool BitmapMissingFonts,
            bool UseISO19005_1, ref object FixedFormatExtClassPtr)
        {
            // Letter pages at 96 units an inch, 1 inch margins, 12 unit text, lines wrapped at 90 characters.
            List<string> lines = new List<string>();
            foreach (string para in Paragraphs())
            {
                string rest = para;
                while (rest.Length > 90)
                {
                    int cut = rest.LastIndexOf(' ', 90);
                    cut = cut > 0 ? cut : 90;
                    lines.Add(rest.Substring(0, cut));
                    rest = rest.Substring(cut).TrimStart();
                }
                lines.Add(rest);
            }
            string ns = "http://schemas.microsoft.com/xps/2005/06";
            string font = "/Documents/1/Resources/DejaVuSans.ttf";
            StringBuilder fdoc = new StringBuilder("<FixedDocument xmlns=\"" + ns + "\">");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(OutputFileName)))
            {
                zip.UseZip64 = UseZip64.Off;
                Action<string, byte[]> add = (name, data) =>
                {
                    zip.PutNextEntry(new ZipEntry(name));
                    zip.Write(data, 0, data.Length);
                };
                Action<string, string> addText = (name, text) => add(name, Encoding.UTF8.GetBytes(text));
                addText("[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                    + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                    + "<Default Extension=\"fdseq\" ContentType=\"application/vnd.ms-package.xps-fixeddocumentsequence+xml\"/>"
                    + "<Default Extension=\"fdoc\" ContentType=\"application/vnd.ms-package.xps-fixeddocument+xml\"/>"
                    + "<Default Extension=\"fpage\" ContentType=\"application/vnd.ms-package.xps-fixedpage+xml\"/>"
                    + "<Default Extension=\"ttf\" ContentType=\"application/vnd.ms-opentype\"/></Types>");
                addText("_rels/.rels", "<?xml version=\"1.0\" encoding=\"utf-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"R0\" Type=\"http://schemas.microsoft.com/xps/2005/06/fixedrepresentation\" Target=\"/FixedDocumentSequence.fdseq\"/></Relationships>");
                addText("FixedDocumentSequence.fdseq", "<FixedDocumentSequence xmlns=\"" + ns + "\"><DocumentReference Source=\"Documents/1/FixedDocument.fdoc\"/></FixedDocumentSequence>");
                // The font is read from a fixed system path, so File.ReadAllBytes throws when
                // DejaVu Sans isn't installed; Word embeds the document's own fonts instead.
                add(font.Substring(1), File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf"));
                for (int page = 1; page == 1 || (page - 1) * 57 < lines.Count; page++)
                {
                    StringBuilder fpage = new StringBuilder("<FixedPage Width=\"816\" Height=\"1056\" xmlns=\"" + ns + "\" xml:lang=\"und\">\n");
                    for (int i = (page - 1) * 57; i < Math.Min(page * 57, lines.Count); i++)
                    {
                        if (lines[i].Length > 0)
                        {
                            fpage.Append("<Glyphs Fill=\"#FF000000\" FontUri=\"" + font + "\" FontRenderingEmSize=\"12\" OriginX=\"96\" OriginY=\""
                                + (108 + (i % 57) * 15) + "\" UnicodeString=\"" + (lines[i].StartsWith("{") ? "{}" : "") + SecurityElement.Escape(lines[i]) + "\"/>\n");
                        }
                    }
                    addText("Documents/1/Pages/" + page + ".fpage", fpage.Append("</FixedPage>").ToString());
                    addText("Documents/1/Pages/_rels/" + page + ".fpage.rels", "<?xml version=\"1.0\" encoding=\"utf-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                        + "<Relationship Id=\"R1\" Type=\"http://schemas.microsoft.com/xps/2005/06/required-resource\" Target=\"" + font + "\"/></Relationships>");
                    fdoc.Append("<PageContent Source=\"Pages/" + page + ".fpage\"/>");
                }
                addText("Documents/1/FixedDocument.fdoc", fdoc.Append("</FixedDocument>").ToString());
            }
        }
    }

    public class Range
    {
        public string Text = "";

        public void InsertBefore(string Text)
        {
            this.Text = Text + this.Text;
        }
    }

    public class Window
    {
        public View View = new View();
    }

    public class View
    {
        public WdViewType Type;
    }

    public class InlineShape
    {
        public LinkFormat LinkFormat;
    }

    public class LinkFormat
    {
        public bool SavePictureWithDocument;

        public void BreakLink()
        {
        }
    }
}
