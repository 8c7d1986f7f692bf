/*
 * Checks the PST export and the Office 365 upload. Folders builds A, A/Sub and B with given
 * message counts and attachment sizes, and selects all three. Records reads an output store as
 * newline-ended header lines, where each message header is followed by that message's raw .msg
 * bytes. Tree and Subjects then compare folder structure and contents. Office runs the Office 365
 * path with MSG_EXPORT_MAILBOX pointing at a local folder, which the tests read back as .eml
 * files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MimeKit;
using Xunit;

namespace MSG_Export.Tests
{
    public class PstOfficeTests
    {
        static readonly string Done = "Conversion Done Successfully!" + Environment.NewLine + "Your Output files are saved in your selected location";

        // Source folders A (with A/Sub) and B; count messages per folder, each with an attachment of kb KB.
        static string[] Folders(int a, int sub, int b, int kb)
        {
            string root = TestUi.NewFolder();
            string[] dirs = { Path.Combine(root, "A"), Path.Combine(root, "A", "Sub"), Path.Combine(root, "B") };
            int[] counts = { a, sub, b };
            for (int d = 0; d < 3; d++)
            {
                Directory.CreateDirectory(dirs[d]);
                for (int i = 0; i < counts[d]; i++)
                {
                    // Each subject is the folder name plus an index, such as "Sub3". The
                    // attachment is kb*1024 zero bytes.
                    TestMsg.Write(Path.Combine(dirs[d], i + ".msg"), Path.GetFileName(dirs[d]) + i, "Ann", "ann@example.org", "bob@example.org",
                        DateTime.Now, "body", null, ("a.bin", new byte[kb * 1024]));
                }
            }
            // The selection lists A before A/Sub before B.
            TestUi.Source(false, dirs);
            return dirs;
        }

        // The stand-in store's records: "folder <path>" as written, a message as "<folder path>:<subject>".
        static List<string> Records(string file)
        {
            byte[] b = File.ReadAllBytes(file);
            List<string> list = new List<string>();
            // Skips the first line and starts reading records after its newline.
            for (int i = Array.IndexOf(b, (byte)'\n') + 1; i < b.Length;)
            {
                int e = Array.IndexOf(b, (byte)'\n', i);
                string head = Encoding.UTF8.GetString(b, i, e - i);
                i = e + 1;
                // A message header ends with a space and the byte count of the .msg data that
                // follows it.
                if (head.StartsWith("message "))
                {
                    int s = head.LastIndexOf(' ');
                    int n = int.Parse(head.Substring(s + 1));
                    // Parses exactly n bytes starting at i as a .msg to read its subject.
                    using (var msg = new MsgReader.Outlook.Storage.Message(new MemoryStream(b, i, n)))
                    {
                        // Cuts "message " (8 characters) and the count to keep the folder path,
                        // then appends ':' and the subject, giving for example "/A:A0".
                        head = head.Substring(8, s - 8) + ":" + msg.Subject;
                    }
                    // Moves past the message bytes to the next header.
                    i += n;
                }
                list.Add(head);
            }
            return list;
        }

        // The folder records of the user's folders (not the predefined "folder /Inbox Inbox"...) and the folder of each message, in order.
        static string[] Tree(List<string> records)
        {
            // Predefined folders have three or more space-separated words, so only user folder
            // lines and message lines pass. Message lines are cut at ':' down to their folder
            // path.
            return records.Where(r => r.Split(' ').Length < 3).Select(r => r.Split(':')[0]).ToArray();
        }

        static IEnumerable<string> Subjects(List<string> records)
        {
            // Only message records contain ':'.
            return records.Where(r => r.Contains(":")).Select(r => r.Split(':')[1]);
        }

        [Fact]
        public void Pst_OneFileHoldsTheFolderTreeAndEveryMessage_TenAFolderInTheDemo()
        {
            // A gets 2 messages, Sub 11 and B 1, so the demo keeps 10 of Sub's.
            Folders(2, 11, 1, 0);
            string dest = TestUi.NewFolder();

            Assert.Equal(new[] { Done }, TestUi.Export("PST", null, dest));

            string file = Assert.Single(Directory.GetFiles(dest, "*.pst", SearchOption.AllDirectories));
            Assert.StartsWith("PST_", Path.GetFileName(file));
            List<string> records = Records(file);
            Assert.Contains("folder /Inbox Inbox", records);
            // Each folder record comes before its messages, and the parent comes before its
            // subfolder.
            Assert.Equal(new[] { "folder /A", "/A", "/A", "folder /A/Sub" }.Concat(Enumerable.Repeat("/A/Sub", 10)).Concat(new[] { "folder /B", "/B" }), Tree(records));
            // Sub's subjects are left out, so which ten of its eleven were kept is not checked.
            Assert.Equal(new[] { "A0", "A1", "B0" }, Subjects(records).Where(s => !s.StartsWith("Sub")).OrderBy(s => s));
        }

        [Fact]
        public void Pst_SeparateFilePerFolder_SplitGoesOnInNameOneAtTheSize_KeepingTheTree()
        {
            // Two messages of 600 KB pass 1 MB, the smallest useful size (num_updwn allows 0, which splits after every message).
            Folders(2, 3, 1, 600);
            string dest = TestUi.NewFolder();

            List<string> seen = TestUi.Export("PST", null, dest, form =>
            {
                TestUi.Find<CheckBox>(form, "chkb_separate").Checked = true;
                TestUi.Find<CheckBox>(form, "chk_pst").Checked = true;
                TestUi.Find<NumericUpDown>(form, "num_updwn").Value = 1;
            });

            Assert.Equal(new[] { Done }, seen);
            Dictionary<string, List<string>> files = Directory.GetFiles(dest, "*.pst", SearchOption.AllDirectories).ToDictionary(Path.GetFileName, Records);
            // A.pst holds A's own two messages. Sub's three continue in A(1) and A(2) once the
            // size is passed. B gets its own file.
            Assert.Equal(new[] { "A(1).pst", "A(2).pst", "A.pst", "B.pst" }, files.Keys.OrderBy(k => k));
            Assert.Equal(new[] { "folder /A", "/A", "/A" }, Tree(files["A.pst"]));
            // Each split file repeats the parent folder record so the tree stays whole.
            Assert.Equal(new[] { "folder /A", "folder /A/Sub", "/A/Sub", "/A/Sub" }, Tree(files["A(1).pst"]));
            Assert.Equal(new[] { "folder /A", "folder /A/Sub", "/A/Sub" }, Tree(files["A(2).pst"]));
            Assert.Equal(new[] { "folder /B", "/B" }, Tree(files["B.pst"]));
            // Every message appears exactly once across the four files.
            Assert.Equal(new[] { "A0", "A1", "B0", "Sub0", "Sub1", "Sub2" }, files.Values.SelectMany(Subjects).OrderBy(s => s));
        }

        [Fact]
        public void Pst_SeparateFiles_AFolderGoneSinceItWasChosen_IsReported()
        {
            // Chosen in the tree, then removed before the export.
            TestUi.Source(false, Path.Combine(TestUi.NewFolder(), "Inbox"));

            List<string> seen = TestUi.Export("PST", null, TestUi.NewFolder(), form => TestUi.Find<CheckBox>(form, "chkb_separate").Checked = true);

            // Only the report prefix up to the folder's path is checked.
            Assert.StartsWith("Conversion finished with errors!" + Environment.NewLine + "These folders were not fully converted:" + Environment.NewLine + global_var.path[0] + ": ", Assert.Single(seen));
        }

        /// <summary>
        /// Sets MSG_EXPORT_MAILBOX for the export and restores the previous value afterwards. The
        /// destination is left empty, and credentials are filled in instead.
        /// </summary>
        internal static List<string> Office(string mailbox)
        {
            string old = Environment.GetEnvironmentVariable("MSG_EXPORT_MAILBOX");
            Environment.SetEnvironmentVariable("MSG_EXPORT_MAILBOX", mailbox);
            try
            {
                return TestUi.Export("Office 365", null, "", form =>
                {
                    TestUi.Find<TextBox>(form, "txt_Id").Text = "ann@example.org";
                    TestUi.Find<TextBox>(form, "txt_Pass").Text = "secret";
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("MSG_EXPORT_MAILBOX", old);
            }
        }

        static string[] Mails(string folder)
        {
            // Subjects of the .eml files directly in one folder, sorted.
            return Directory.GetFiles(folder, "*.eml").Select(f => MimeMessage.Load(f).Subject).OrderBy(s => s).ToArray();
        }

        [Fact]
        public void Office365_PutsTheFolderAndItsSubfolderWithTheirMessagesIntoTheMailbox()
        {
            // A gets two messages, Sub one and B none, each with a 1 KB attachment.
            Folders(2, 1, 0, 1);
            string mailbox = TestUi.NewFolder();

            Assert.Equal(new[] { Done }, Office(mailbox));

            Assert.Equal(new[] { "A", "B" }, Directory.GetDirectories(mailbox).Select(Path.GetFileName).OrderBy(n => n));
            // B is created in the mailbox even though it holds no messages.
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(mailbox, "B")));
            Assert.Equal(new[] { "A0", "A1" }, Mails(Path.Combine(mailbox, "A")));
            Assert.Equal(new[] { "Sub0" }, Mails(Path.Combine(mailbox, "A", "Sub")));
            MimeMessage sent = MimeMessage.Load(Directory.GetFiles(Path.Combine(mailbox, "A", "Sub"))[0]);
            Assert.Equal("ann@example.org", ((MailboxAddress)sent.From[0]).Address);
            // The attachment's file name survives the upload.
            Assert.Equal("a.bin", sent.Attachments.Single().ContentDisposition.FileName);
        }

        [Fact]
        public void Office365_MissingMailbox_SaysInvalidCredentials_AndConvertsNothing()
        {
            Folders(1, 0, 0, 0);
            // A path inside a fresh folder that is never created, so the mailbox does not exist.
            string mailbox = Path.Combine(TestUi.NewFolder(), "none");

            // No progress window: its conversion would end with the done message.
            Assert.Equal(new[] { "Invalid User id or Password..." }, Office(mailbox));
        }
    }
}
