/*
 * Checks the NSF (Lotus Notes) export in three modes. One mode writes one file for all chosen
 * folders, another writes one file per top folder with its subfolders, and the third splits output
 * by size. The output is read as "key: value" lines and grouped into documents by subject. This
 * lets the tests check each message's folder, addresses, sent time, body and attachment. The demo
 * limit of ten messages per folder shows up here as well.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace MSG_Export.Tests
{
    public class NsfTests
    {
        /// <summary>
        /// The parsed PostedDate is compared with this value to show that the sent time survives.
        /// </summary>
        static readonly DateTime Sent = new DateTime(2024, 3, 5, 10, 30, 0);

        [Fact]
        public void OneNsf_HoldsEveryMessageOfEveryFolder_InTheFolderItsNameGives()
        {
            string root = TestUi.NewFolder();
            byte[] data = Encoding.ASCII.GetBytes("quarterly figures");
            // Eleven messages in Projects, one more than the demo keeps.
            for (int i = 0; i < 11; i++)
            {
                Msg(root, "Projects", "N" + i);
            }
            // The HTML body and the attachment are checked later through their base64 items.
            Msg(root, "Projects/Q1", "Plan", "<html><body><p>Plan for Q1</p></body></html>", ("plan.txt", data));
            Msg(root, "Drafts", "D");
            Msg(root, "Inbox", "I");
            TestUi.Source(false, Path.Combine(root, "Projects"), Path.Combine(root, "Projects", "Q1"), Path.Combine(root, "Drafts"), Path.Combine(root, "Inbox"));

            string[] files = Export(false, null);

            Assert.Single(files);
            Assert.StartsWith("NSF_", Path.GetFileName(files[0]));
            Dictionary<string, Dictionary<string, string>> docs = Docs(files[0]);
            // The demo stops each folder at 10 messages.
            Assert.Equal(Enumerable.Repeat("Projects", 10), docs.Where(d => d.Key.StartsWith("N")).Select(d => d.Value["Folder"]));
            Assert.Equal("Q1", docs["Plan"]["Folder"]);
            // Drafts is stored as "Drafts1" and Inbox as "($Inbox)", while Projects and Q1 keep
            // their own names.
            Assert.Equal("Drafts1", docs["D"]["Folder"]);
            Assert.Equal("($Inbox)", docs["I"]["Folder"]);
            Dictionary<string, string> plan = docs["Plan"];
            Assert.Equal("Bob <bob@example.org>", plan["SendTo"]);
            Assert.Equal("Ann <ann@example.org>", plan["From"]);
            Assert.Equal(Sent, DateTime.Parse(plan["PostedDate"], System.Globalization.CultureInfo.InvariantCulture));
            Assert.Contains("<p>Plan for Q1</p>", Data(plan["Body"], "text/HTML;charset=UTF-8"));
            Assert.Equal(data, Convert.FromBase64String(Data(plan["Attachment"], "plan.txt")));
        }

        [Fact]
        public void SeparateNsf_OneFileEachSelectedFolder_WithItsSubfolders()
        {
            string root = TestUi.NewFolder();
            Msg(root, "Inbox", "I");
            Msg(root, "Inbox/Work", "W");
            Msg(root, "Projects", "P");
            Msg(root, "Trash", "T");
            TestUi.Source(false, Path.Combine(root, "Inbox"), Path.Combine(root, "Inbox", "Work"), Path.Combine(root, "Projects"), Path.Combine(root, "Trash"));

            // Only top folders get a file of their own. Work goes into Inbox.nsf with its parent.
            string[] files = Export(true, null);

            Assert.Equal(new[] { "Inbox.nsf", "Projects.nsf", "Trash.nsf" }, files.Select(Path.GetFileName));
            Assert.Equal(new[] { "I:($Inbox)", "W:Work" }, Folders(files[0]));
            // In a separate file the top folder Projects is filed as "Mails", unlike the
            // single-file case where it kept its name.
            Assert.Equal(new[] { "P:Mails" }, Folders(files[1]));
            Dictionary<string, string> trash = Docs(files[2])["T"];
            Assert.Equal("($Trash)", trash["Folder"]);
            // Messages from Trash also get a Removed record.
            Assert.True(trash.ContainsKey("Removed"));
        }

        [Fact]
        public void SplitNsf_StartsTheNextFileOnceTheSizeIsReached()
        {
            string root = TestUi.NewFolder();
            // 1200 KB of random bytes, more than 1 MB. The fixed seed makes the data repeatable.
            byte[] big = new byte[1200 * 1024];
            new Random(1).NextBytes(big);
            Msg(root, "Projects", "Big", null, ("big.bin", big));
            Msg(root, "Projects/Q1", "A");
            Msg(root, "Projects/Q1", "B");
            TestUi.Source(false, Path.Combine(root, "Projects"), Path.Combine(root, "Projects", "Q1"));

            // 1 MB (the box shows "MB"): the big message crosses it, the small ones do not.
            string[] files = Export(false, form =>
            {
                // chk_pst turns on splitting and num_updwn sets the size.
                TestUi.Find<CheckBox>(form, "chk_pst").Checked = true;
                TestUi.Find<NumericUpDown>(form, "num_updwn").Value = 1;
            });

            Assert.Equal(2, files.Length);
            // The second file takes the first file's name with "1" before the extension.
            Assert.Equal(Path.GetFileNameWithoutExtension(files[0]) + "1.nsf", Path.GetFileName(files[1]));
            // The big message alone fills the first file to the size limit.
            Assert.True(new FileInfo(files[0]).Length >= 1024 * 1024);
            Assert.Equal(new[] { "Big:Projects" }, Folders(files[0]));
            Assert.Equal(big, Convert.FromBase64String(Data(Docs(files[0])["Big"]["Attachment"], "big.bin")));
            // The split starts once the size has been passed, so A and B go to the second file.
            Assert.Equal(new[] { "A:Q1", "B:Q1" }, Folders(files[1]));
        }

        /// <summary>
        /// Writes one message named after its subject into a folder under root. The body is the
        /// subject plus " body".
        /// </summary>
        static void Msg(string root, string folder, string subject, string html = null, params (string, byte[])[] attachments)
        {
            string dir = Path.Combine(root, folder);
            Directory.CreateDirectory(dir);
            TestMsg.Write(Path.Combine(dir, subject + ".msg"), subject, "Ann", "ann@example.org", "Bob <bob@example.org>", Sent, subject + " body", html, attachments);
        }

        // Exports as NSF, ticking "Create Separate NSF File" when asked; returns the .nsf files written, by name.
        static string[] Export(bool separate, Action<Form> options)
        {
            string destination = TestUi.NewFolder();
            // NSF takes no naming option. The separate-file checkbox is set before any further
            // options.
            List<string> seen = TestUi.Export("NSF(Lotus Notes)", null, destination, form =>
            {
                TestUi.Find<CheckBox>(form, "chkb_separate").Checked = separate;
                options?.Invoke(form);
            });
            Assert.Equal(new[] { "Conversion Done Successfully!" + Environment.NewLine + "Your Output files are saved in your selected location" }, seen);
            // Ordinal order keeps the base file before its numbered successor.
            return Directory.GetFiles(destination, "*.nsf", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        // The documents of a stand-in NSF by subject: their items, "Folder" and "Removed".
        static Dictionary<string, Dictionary<string, string>> Docs(string file)
        {
            // Maps the id after "Document: " to that document's items. Folder and Removed lines
            // name a document id and are added to that document wherever they appear.
            Dictionary<string, Dictionary<string, string>> byId = new Dictionary<string, Dictionary<string, string>>();
            Dictionary<string, string> doc = null;
            foreach (string line in File.ReadAllLines(file))
            {
                // Each line splits at its first ": " into key and value.
                int i = line.IndexOf(": ");
                string key = line.Substring(0, i);
                // The value splits once at a space. For Folder and Removed lines, value[0] is the
                // document id and value[1] is the rest.
                string[] value = line.Substring(i + 2).Split(new[] { ' ' }, 2);
                if (key == "Document")
                {
                    byId[value[0]] = doc = new Dictionary<string, string>();
                }
                else if (key == "Folder" || key == "Removed")
                {
                    // A line with nothing after the id is stored as an empty string.
                    byId[value[0]][key] = value.Length > 1 ? value[1] : "";
                }
                else if (doc != null && key != "End")
                {
                    // Any other line goes to the latest document with its whole value.
                    doc[key] = line.Substring(i + 2);
                }
            }
            // Keyed by Subject, so subjects must be unique within one file.
            return byId.Values.ToDictionary(d => d["Subject"]);
        }

        static string[] Folders(string file)
        {
            // Gives "subject:folder" pairs in ordinal order, such as "A:Q1".
            return Docs(file).Select(d => d.Key + ":" + d.Value["Folder"]).OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        static string Data(string item, string type)
        {
            // Items look like type;base64,data, and 8 is the length of ";base64,".
            Assert.StartsWith(type + ";base64,", item);
            string data = item.Substring(type.Length + 8);
            // Text types are decoded to a UTF-8 string. Other types return the base64 text for the
            // caller to decode.
            return type.StartsWith("text/") ? Encoding.UTF8.GetString(Convert.FromBase64String(data)) : data;
        }
    }
}
