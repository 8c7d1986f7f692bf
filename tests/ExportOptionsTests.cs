/*
 * Tests the export-options window and the progress window in three ways. A full EML run converts
 * two messages. An unreadable message makes every output format report its folder instead of
 * success. The Convert button is tested for the order in which it reports missing inputs. The
 * source selection and options live in shared global_var fields and are set through TestUi.Source,
 * so each test sets them before it opens a window. Results are the texts that TestUi.Run records
 * while the given action runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace MSG_Export.Tests
{
    public class ExportOptionsTests
    {
        [Fact]
        public void Progress_RunsTheChosenConversionFromLoadToClose()
        {
            string source = TestUi.NewFolder();
            TestMsg.Write(Path.Combine(source, "one.msg"), "First", "Ann", "ann@example.org", "bob@example.org", DateTime.Now, "one");
            TestMsg.Write(Path.Combine(source, "two.msg"), "Second", "Ann", "ann@example.org", "bob@example.org", DateTime.Now, "two");
            // The selection and options are set before Form_Progress is built, because the dialog
            // runs the whole conversion on ShowDialog with no further input.
            TestUi.Source(false, source);
            global_var.convert_format = "EML";
            global_var.name_format = "Subject";
            global_var.destination = TestUi.NewFolder();

            Form_Progress form = new Form_Progress();
            List<string> seen = TestUi.Run(() => form.ShowDialog());

            // Exactly one text is expected: the success notice, with no error report and no other
            // message box.
            Assert.Equal(new[] { "Conversion Done Successfully!" + Environment.NewLine + "Your Output files are saved in your selected location" }, seen);
            // A completed run leaves frm_close false.
            Assert.False(global_var.frm_close);
            string[] written = Directory.GetFiles(global_var.destination, "*.eml", SearchOption.AllDirectories);
            // Subject naming names each output after its message's subject rather than its .msg
            // file, so one.msg becomes First.eml.
            Assert.Equal(new[] { "First.eml", "Second.eml" }, written.Select(Path.GetFileName).OrderBy(n => n));
        }

        [Theory]
        [InlineData("DOC")]
        [InlineData("EML")]
        [InlineData("EMLx")]
        [InlineData("HTML")]
        [InlineData("MBOX")]
        [InlineData("MHT")]
        [InlineData("NSF(Lotus Notes)")]
        [InlineData("Office 365")]
        [InlineData("PDF")]
        [InlineData("RTF")]
        [InlineData("XPS")]
        [InlineData("Zimbra")]
        public void AMessageThatCannotBeRead_IsReportedWithItsFolder_NotDoneSuccessfully(string format)
        {
            // The source is a folder named Inbox inside a fresh folder. Its full path is what the
            // error report must name after the header lines.
            string source = Directory.CreateDirectory(Path.Combine(TestUi.NewFolder(), "Inbox")).FullName;
            TestMsg.Write(Path.Combine(source, "one.msg"), "First", "Ann", "ann@example.org", "bob@example.org", DateTime.Now, "one");
            // Plain text with a .msg extension cannot be read as a message, so the folder is only
            // partly converted even though one.msg is valid.
            File.WriteAllText(Path.Combine(source, "broken.msg"), "not a message");
            TestUi.Source(false, source);

            // Office 365 needs login fields and a mailbox folder, so it goes through
            // PstOfficeTests.Office. Every other format goes through TestUi.Export with Subject
            // naming.
            List<string> seen = format == "Office 365" ? PstOfficeTests.Office(TestUi.NewFolder()) : TestUi.Export(format, "Subject", TestUi.NewFolder());

            string report = Assert.Single(seen);
            // Only the prefix up to the folder path and its colon is checked. The error text after
            // it is left open.
            Assert.StartsWith("Conversion finished with errors!" + Environment.NewLine + "These folders were not fully converted:" + Environment.NewLine + global_var.path[0] + ": ", report);
        }

        [Fact]
        public void Convert_ShowsTheFirstMissingInputsMessage_AndOpensNothing()
        {
            string destination = TestUi.NewFolder();
            // Each call fills one more input, showing that the checks run format first, then
            // naming, then destination, and that only the first failure is shown.
            Assert.Equal(new[] { "Please select a output format...", }, Check(null, null, destination));
            Assert.Equal(new[] { "Please select a file naming option..." }, Check("EML", null, destination));
            Assert.Equal(new[] { "Please select a file naming option..." }, Check("PDF", null, destination));
            // MBOX passes without a naming option, so the empty destination is what gets reported.
            Assert.Equal(new[] { "Please select the destination path" }, Check("MBOX", null, ""));
            // For Office 365 the credentials message comes with an empty destination, so the
            // destination message is not shown for that format.
            Assert.Equal(new[] { "Please provide a user id or password" }, Check("Office 365", null, ""));
        }

        /// <summary>
        /// Opens a fresh Form_saving, sets each non-null input, clicks Convert and returns the
        /// recorded texts. Form_Progress is passed to Run so that a progress window opening would
        /// appear in the result.
        /// </summary>
        static List<string> Check(string format, string naming, string destination)
        {
            Form_saving form = new Form_saving();
            form.Show();
            if (format != null)
            {
                TestUi.Find<System.Windows.Forms.ComboBox>(form, "cmb_SaveOption").SelectedItem = format;
            }
            if (naming != null)
            {
                TestUi.Find<System.Windows.Forms.ComboBox>(form, "cmb_FileOption").SelectedItem = naming;
            }
            TestUi.Find<System.Windows.Forms.TextBox>(form, "txt_DesPath").Text = destination;
            List<string> seen = TestUi.Run(() => TestUi.Click(form, "btn_Convert_Click_1"), "Form_Progress");
            // The form was opened with Show, so it stays open until it is disposed here.
            form.Dispose();
            return seen;
        }
    }
}
