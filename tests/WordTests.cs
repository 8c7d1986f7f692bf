/*
 * Checks the DOC, RTF and XPS exports end to end. The tests write real .msg files with TestMsg,
 * point the program's shared state at them through TestUi, and run the conversion from the saving
 * window. Each test then compares the output file names with what the naming option predicts and
 * reduces each file to plain text lines. It also checks that the From, Sent, To and Subject header
 * lines and the body appear in order.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace MSG_Export.Tests
{
    public class WordTests
    {
        static readonly DateTime Sent = new DateTime(2023, 4, 5, 9, 30, 0);

        // Naming option, and the name it gives a message sent on Sent by ann@example.org with subject s.
        static readonly (string naming, Func<string, string> name)[] Namings =
        {
            ("Subject", s => s),
            ("Subject + Date(DD - MM - YYYY)", s => s + "05-04-2023"),
            ("From + Subject + Date(YYYY - MM - DD)", s => "ann@example.org" + s + "2023-04-05"),
            ("Date(DD - MM - YYYY) + From + Subject", s => "05-04-2023ann@example.org" + s),
            ("Date(YYYY - MM - DD) + From + Subject", s => "2023-04-05ann@example.org" + s),
            ("Date(MM - DD - YYYY) + From + Subject", s => "04-05-2023ann@example.org" + s),
            ("Date(YYYY - MM - DD) + Subject", s => "2023-04-05" + s),
        };

        // The text lines of an output file, blank lines left out.
        static string Text(string path)
        {
            string text;
            if (path.EndsWith(".xps"))
            {
                using (ZipFile zip = new ZipFile(path))
                {
                    // An XPS file is a zip package: the text of each page sits in UnicodeString
                    // attributes of the .fpage XML parts, gathered in entry-name order.
                    text = string.Join("\n", zip.Cast<ZipEntry>().Where(e => e.Name.EndsWith(".fpage")).OrderBy(e => e.Name)
                        .SelectMany(e => XDocument.Load(zip.GetInputStream(e)).Descendants().Select(g => (string)g.Attribute("UnicodeString")))
                        .Where(t => t != null));
                }
            }
            else if (path.EndsWith(".rtf"))
            {
                // Removes RTF control words with an optional number and one trailing space, plus
                // all braces, so "{\b0 Hello}" becomes "Hello".
                text = Regex.Replace(File.ReadAllText(path), @"\\[a-z]+-?\d* ?|[{}]", "");
            }
            else
            {
                text = WebUtility.HtmlDecode(Regex.Replace(File.ReadAllText(path), "<[^>]*>", ""));
            }
            // Trimming each line also drops '\r', so CRLF output still matches the "\n"-joined
            // Expected string.
            return string.Join("\n", text.Split('\n').Select(l => l.Trim()).Where(l => l != ""));
        }

        static string Expected(string subject, string body)
        {
            // Sent is concatenated with its default current-culture format.
            return "From :Ann Lee <ann@example.org>\nSent :" + Sent + "\nTo :Bob Ray <bob@example.org>\nSubject :" + subject + "\n" + body;
        }

        static string[] Export(string format, string naming, string source)
        {
            TestUi.Source(false, source);
            string destination = TestUi.NewFolder();
            // Exactly one message box with the success text must appear; any other box or extra
            // dialog fails the test.
            Assert.Equal(new[] { "Conversion Done Successfully!" + Environment.NewLine + "Your Output files are saved in your selected location" },
                TestUi.Export(format, naming, destination));
            return Directory.GetFiles(destination, "*", SearchOption.AllDirectories);
        }

        // Each naming option writes one file a message, named as the option says, holding the header lines and the body.
        static void EveryNaming(string format, string ext)
        {
            string source = TestUi.NewFolder();
            TestMsg.Write(Path.Combine(source, "a.msg"), "Quarterly report", "Ann Lee", "ann@example.org", "Bob Ray <bob@example.org>", Sent, "Figures are up.");
            TestMsg.Write(Path.Combine(source, "b.msg"), "Team lunch", "Ann Lee", "ann@example.org", "Bob Ray <bob@example.org>", Sent, "Friday at noon.");
            // Each naming runs with a new destination folder from Export, so files from earlier
            // options cannot be counted again.
            foreach (var (naming, name) in Namings)
            {
                string[] files = Export(format, naming, source);
                // Both names share the option's prefix, so sorting keeps "Quarterly" before
                // "Team". For "Subject + Date(DD - MM - YYYY)" and DOC, the expected name is
                // "Quarterly report05-04-2023.doc".
                Assert.Equal(new[] { name("Quarterly report") + ext, name("Team lunch") + ext }, files.Select(Path.GetFileName).OrderBy(n => n));
                Assert.Contains(Expected("Quarterly report", "Figures are up."), Text(files.Single(f => f.Contains("Quarterly"))));
                Assert.Contains(Expected("Team lunch", "Friday at noon."), Text(files.Single(f => f.Contains("lunch"))));
            }
        }

        [Fact]
        public void Doc_WritesEachMessageWithItsHeaderLines_InEveryNaming()
        {
            EveryNaming("DOC", ".doc");
        }

        [Fact]
        public void Rtf_WritesEachMessageWithItsHeaderLines_InEveryNaming()
        {
            EveryNaming("RTF", ".rtf");
        }

        [Fact]
        public void Xps_WritesEachMessageWithItsHeaderLines_InEveryNaming_AndKeepsNoDoc()
        {
            // The exact two-name comparison in EveryNaming fails if any .doc or other extra file
            // is left in the destination.
            EveryNaming("XPS", ".xps");
        }

        [Fact]
        public void SameCleanedSubject_GetsACounter_AndEachFileKeepsItsOwnMessage()
        {
            string source = TestUi.NewFolder();
            TestMsg.Write(Path.Combine(source, "a.msg"), "Re: Budget (draft)", "Ann Lee", "ann@example.org", "Bob Ray <bob@example.org>", Sent, "First cut.");
            TestMsg.Write(Path.Combine(source, "b.msg"), "Re: Budget (final)", "Ann Lee", "ann@example.org", "Bob Ray <bob@example.org>", Sent, "Last cut.");
            string[] files = Export("RTF", "Subject", source).OrderBy(f => f).ToArray();
            // Both subjects reduce to "Re Budget ", losing the colon and the bracketed word, so
            // one of the two files gets the "(1)" counter.
            Assert.Equal(new[] { "Re Budget (1).rtf", "Re Budget .rtf" }, files.Select(Path.GetFileName));
            // Texts are ordered by content, not by file name, so the test holds whichever message
            // receives the counter.
            string[] texts = files.Select(Text).OrderBy(t => t.Contains("draft") ? 0 : 1).ToArray();
            Assert.Contains(Expected("Re: Budget (draft)", "First cut."), texts[0]);
            Assert.Contains(Expected("Re: Budget (final)", "Last cut."), texts[1]);
        }
    }
}
