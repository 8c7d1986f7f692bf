/*
 * Checks the MIME-based exports (EML, EMLx, MHT, HTML, Zimbra and MBOX). The test messages share a
 * fixed sender, a fixed sent time and one attachment, and the outputs are read back with MimeKit
 * and SharpZipLib. Shared helpers build an Inbox source, run an export that must succeed into a
 * fresh destination, and list output paths relative to the format's root folder. Check asserts the
 * fields every MIME output must keep. Other tests cover the file naming options with a duplicate
 * subject and the demo licence's per-folder limit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using MimeKit;
using Xunit;

namespace MSG_Export.Tests
{
    public class MimeTests
    {
        /// <summary>
        /// A fixed sent time keeps the date parts of generated file names predictable.
        /// </summary>
        static readonly DateTime Sent = new DateTime(2021, 3, 4, 12, 30, 0);
        /// <summary>
        /// The attachment bytes are compared after decoding to show that the content survives the
        /// export.
        /// </summary>
        static readonly byte[] Note = Encoding.ASCII.GetBytes("attached note");

        /// <summary>
        /// Writes one message with the shared sender, time and attachment. The body defaults to
        /// "Body of " plus the subject, which Check relies on.
        /// </summary>
        static string Msg(string dir, string file, string subject, string body = null)
        {
            Directory.CreateDirectory(dir);
            return TestMsg.Write(Path.Combine(dir, file), subject, "Ann Lee", "ann@example.org", "Bob <bob@example.org>", Sent,
                body ?? "Body of " + subject, null, ("note.txt", Note));
        }

        // Inbox with First and its subfolder Sub with Second, checked as folders; or both in Inbox, checked as files.
        static string Export(string format, string naming, bool files)
        {
            string src = Path.Combine(TestUi.NewFolder(), "Inbox");
            string first = Msg(src, "one.msg", "First");
            // In folder mode Second goes into Inbox/Sub, so the subfolder structure is exercised.
            string second = Msg(files ? src : Path.Combine(src, "Sub"), "two.msg", "Second");
            if (files)
            {
                // File mode selects the two .msg paths. Folder mode selects the parent before its
                // subfolder.
                TestUi.Source(true, first, second);
            }
            else
            {
                TestUi.Source(false, src, Path.Combine(src, "Sub"));
            }
            return Export(format, naming);
        }

        static string Export(string format, string naming)
        {
            string dest = TestUi.NewFolder();
            // Every export in this class must end with the success notice alone.
            Assert.Equal(new[] { "Conversion Done Successfully!" + Environment.NewLine + "Your Output files are saved in your selected location" },
                TestUi.Export(format, naming, dest));
            return dest;
        }

        // The output files' paths under the format's folder, without extension, with '/'.
        static string[] Names(string dest, string ext)
        {
            // The destination holds one folder, which holds one folder. That inner folder is the
            // root that names are made relative to.
            string root = Directory.GetDirectories(Directory.GetDirectories(dest)[0])[0];
            // Removes the root and its separator from the front, and the dot and extension from
            // the end, so the kept length is file length minus root length minus extension length
            // minus 2. For example, root /d/X/Y and file /d/X/Y/Inbox/First.eml give Inbox/First.
            return Directory.GetFiles(dest, "*." + ext, SearchOption.AllDirectories)
                .Select(f => f.Substring(root.Length + 1, f.Length - root.Length - ext.Length - 2).Replace('\\', '/')).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// Asserts what must survive in any MIME output: the subject, a single sender with both
        /// name and address, the body text, and one attachment named note.txt with identical
        /// decoded bytes.
        /// </summary>
        static void Check(MimeMessage mail)
        {
            Assert.Contains(mail.Subject, new[] { "First", "Second" });
            MailboxAddress from = mail.From.Mailboxes.Single();
            Assert.Equal(("Ann Lee", "ann@example.org"), (from.Name, from.Address));
            // Either body part is accepted, since a format may carry the body only as HTML.
            Assert.Contains("Body of " + mail.Subject, mail.TextBody ?? mail.HtmlBody);
            MimePart note = (MimePart)mail.Attachments.Single();
            Assert.Equal("note.txt", note.FileName);
            var data = new MemoryStream();
            note.Content.DecodeTo(data);
            Assert.Equal(Note, data.ToArray());
        }

        [Theory]
        [InlineData("EML", "eml", false)]
        [InlineData("EMLx", "emlx", true)]
        [InlineData("MHT", "mht", false)]
        public void Job_KeepsSubjectSenderBodyAndAttachment(string format, string ext, bool files)
        {
            string dest = Export(format, "Subject", files);
            // File mode keeps both messages in Inbox. Folder mode puts Second under Inbox/Sub.
            Assert.Equal(files ? new[] { "Inbox/First", "Inbox/Second" } : new[] { "Inbox/First", "Inbox/Sub/Second" }, Names(dest, ext));
            foreach (string file in Directory.GetFiles(dest, "*." + ext, SearchOption.AllDirectories))
            {
                Check(MimeMessage.Load(file));
            }
        }

        [Fact]
        public void Html_ShowsSenderSubjectAndBody_AndNamesTheAttachment()
        {
            string dest = Export("HTML", "Subject", true);
            Assert.Equal(new[] { "Inbox/First", "Inbox/Second" }, Names(dest, "html"));
            string html = File.ReadAllText(Directory.GetFiles(dest, "First.html", SearchOption.AllDirectories)[0]);
            // The sender's angle brackets appear as HTML entities.
            Assert.Contains("Ann Lee &lt;ann@example.org&gt;", html);
            Assert.Contains("Subject:</b> First", html);
            Assert.Contains("Body of First", html);
            Assert.Contains("<b>Attachments:</b> note.txt<br>", html);
        }

        [Fact]
        public void Zimbra_PacksEachTopFolderIntoATgzOfItsEmlFiles()
        {
            // SharpZipLib strips the current folder from the front of entry names: run from the destination's parent.
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Path.GetTempPath());
            string dest;
            try
            {
                // Zimbra takes no naming option, so null is passed.
                dest = Export("Zimbra", null, false);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
            string tgz = Directory.GetFiles(dest, "*.tgz", SearchOption.AllDirectories).Single();
            Assert.Equal("Inbox.tgz", Path.GetFileName(tgz));
            // The .tgz takes the place of the folder tree, so no folders sit beside it.
            Assert.Empty(Directory.GetDirectories(Path.GetDirectoryName(tgz)));
            var names = new List<string>();
            // Entry names are read as UTF-8. Each entry that is not a directory is copied out and
            // parsed as a message.
            using (var tar = new TarInputStream(new GZipInputStream(File.OpenRead(tgz)), Encoding.UTF8))
            {
                for (TarEntry entry; (entry = tar.GetNextEntry()) != null;)
                {
                    // Directory entries end in '/', which is trimmed so they compare as plain
                    // names.
                    names.Add(entry.Name.TrimEnd('/'));
                    if (!entry.IsDirectory)
                    {
                        var data = new MemoryStream();
                        tar.CopyEntryContents(data);
                        data.Position = 0;
                        Check(MimeMessage.Load(data));
                    }
                }
            }
            // Ordinal order puts Inbox before Inbox/Sub, and Inbox/Sub/two.eml before
            // Inbox/one.eml, because uppercase S sorts below lowercase o.
            Assert.Equal(new[] { "Inbox", "Inbox/Sub", "Inbox/Sub/two.eml", "Inbox/one.eml" }, names.OrderBy(n => n, StringComparer.Ordinal));
        }

        [Fact]
        public void Mbox_HoldsBothCheckedFiles_WithBodyLinesThatBeginFromQuoted()
        {
            string src = Path.Combine(TestUi.NewFolder(), "Inbox");
            // First's body has a line starting with "From", the case that mbox quoting exists for.
            TestUi.Source(true, Msg(src, "one.msg", "First", "Hello\nFrom the start"), Msg(src, "two.msg", "Second"));
            // The MBOX file is named after the folder and holds both checked files.
            string mbox = Directory.GetFiles(Export("MBOX", null), "*.mbox", SearchOption.AllDirectories).Single();
            Assert.Equal("Inbox.mbox", Path.GetFileName(mbox));
            // In mbox mode the parser splits messages at their "From " marker lines.
            var parser = new MimeParser(File.OpenRead(mbox), MimeFormat.Mbox);
            var subjects = new List<string>();
            while (!parser.IsEndOfStream)
            {
                MimeMessage mail = parser.ParseMessage();
                subjects.Add(mail.Subject);
                // Each marker line starts with the sender's address.
                Assert.StartsWith("From ann@example.org ", parser.MboxMarker);
                // The quoted body line comes back with '>' in front, so it was not taken as a
                // message boundary.
                Assert.Contains(mail.Subject == "First" ? "Hello\n>From the start" : "Body of Second", mail.TextBody);
            }
            Assert.Equal(new[] { "First", "Second" }, subjects.OrderBy(n => n));
        }

        [Fact]
        public void Naming_GivesEachOptionsName_AndASecondMessageOfTheSameNameGetsOne()
        {
            string src = Path.Combine(TestUi.NewFolder(), "Inbox");
            // Both messages share a subject containing a colon and parentheses, so both name
            // cleaning and duplicate numbering are exercised.
            Msg(src, "one.msg", "Re: Plan (v2)");
            Msg(src, "two.msg", "Re: Plan (v2)");
            TestUi.Source(false, src);
            // Under every option "Re: Plan (v2)" becomes "Re Plan ", with a trailing space. The
            // combined options join the sender address and the date to it with no separator.
            var names = new Dictionary<string, string>
            {
                ["Subject"] = "Re Plan ",
                ["Subject + Date(DD - MM - YYYY)"] = "Re Plan 04-03-2021",
                ["From + Subject + Date(YYYY - MM - DD)"] = "ann@example.orgRe Plan 2021-03-04",
                ["Date(DD - MM - YYYY) + From + Subject"] = "04-03-2021ann@example.orgRe Plan ",
                ["Date(YYYY - MM - DD) + From + Subject"] = "2021-03-04ann@example.orgRe Plan ",
                ["Date(MM - DD - YYYY) + From + Subject"] = "03-04-2021ann@example.orgRe Plan ",
                ["Date(YYYY - MM - DD) + Subject"] = "2021-03-04Re Plan "
            };
            foreach (var name in names)
            {
                // Each option runs a fresh export, and the second message with the same name gets
                // "(1)" appended.
                Assert.Equal(new[] { "Inbox/" + name.Value, "Inbox/" + name.Value + "(1)" }, Names(Export("EML", name.Key), "eml"));
            }
        }

        [Fact]
        public void DemoLimit_StopsEachFolderAtTenMessages()
        {
            // Sets the demo licence value so that the per-folder limit applies.
            global_var.lic = "ZGVtbw";
            string src = Path.Combine(TestUi.NewFolder(), "Inbox");
            // Eleven messages with one subject: the first keeps "Same", the next nine get (1) to
            // (9), and the eleventh is not exported.
            for (int i = 0; i < 11; i++)
            {
                Msg(src, i + ".msg", "Same");
            }
            // A single message in the subfolder shows that the limit counts per folder, not across
            // the whole export.
            Msg(Path.Combine(src, "Sub"), "x.msg", "Same");
            TestUi.Source(false, src, Path.Combine(src, "Sub"));
            string[] names = Names(Export("EML", "Subject"), "eml");
            Assert.Equal(new[] { "Inbox/Same" }.Concat(Enumerable.Range(1, 9).Select(i => "Inbox/Same(" + i + ")")).Concat(new[] { "Inbox/Sub/Same" }), names);
        }
    }
}
