/*
 * Drives the main window from startup through Program.Main, with a tier value placed in the
 * registry beforehand. Also tests how the Export button hands checked folders or checked files to
 * global_var, and how the About window opens its links and the activation window. Private members
 * are reached through reflection. The registry key and the PATH change are undone in finally
 * blocks so they outlast no test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace MSG_Export.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Rewrites the platform separator as a backslash, the form the assertions expect in
        /// global_var.path. On Windows the path comes back unchanged.
        /// </summary>
        static string Windows(string path)
        {
            return path.Replace(Path.DirectorySeparatorChar, '\\');
        }

        [Fact]
        public void Start_OpensTheMainWindowInTheDemoState_AndReadsTheTierFromTheRegistry()
        {
            global_var.lic = "ZGVtbw";
            global_var.lic_type = null;
            // The tier value is written under the current user's hive before Main runs, so startup
            // has a value to copy into lic_type.
            RegistryKey key = Registry.CurrentUser.CreateSubKey("BelvoTo\\CME");
            key.SetValue("Data4", "dGllcg==");
            try
            {
                // Main is static and not public, so it is looked up on the application's assembly
                // and invoked with no arguments.
                MethodInfo main = typeof(Form_Main).Assembly.GetType("MSG_Export.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                // Form_Main is passed to Run so that the main window's opening is recorded in the
                // result.
                List<string> seen = TestUi.Run(() => main.Invoke(null, null), "Form_Main");
                Assert.Equal(new[] { "Form_Main" }, seen);
                Assert.Equal("dGllcg==", global_var.lic_type);
                Assert.Equal("ZGVtbw", global_var.lic);
            }
            finally
            {
                // Deletes the whole top key so that no registry state survives the test, even
                // after a failed assertion.
                Registry.CurrentUser.DeleteSubKeyTree("BelvoTo");
            }
        }

        [Fact]
        public void Export_HandsCheckedFoldersParentFirst_OrCheckedFilesOfTheSelectedFolder()
        {
            string root = TestUi.NewFolder();
            string sub = Directory.CreateDirectory(Path.Combine(root, "sub")).FullName;
            TestMsg.Write(Path.Combine(sub, "a.msg"), "A", "Ann", "ann@example.org", "bob@example.org", DateTime.Now, "a");
            TestMsg.Write(Path.Combine(sub, "b.msg"), "B", "Ann", "ann@example.org", "bob@example.org", DateTime.Now, "b");
            Form_Main form = new Form_Main();
            form.Show();
            // LoadTree is private. Calling it with the root fills trv_folders the way a user's
            // folder choice would.
            form.GetType().GetMethod("LoadTree", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { root });
            TreeView tree = TestUi.Find<TreeView>(form, "trv_folders");

            // Nothing checked: a message, and no export options.
            List<string> seen = TestUi.Run(() => TestUi.Click(form, "btn_Export_Click"), "Form_saving");
            // Form_saving is absent from the result, so the options window did not open.
            Assert.Equal(new[] { "Please check the folders or files to export" }, seen);

            // Checking the folder checks its subfolder: both go, the parent first.
            tree.Nodes[0].Checked = true;
            seen = TestUi.Run(() => TestUi.Click(form, "btn_Export_Click"), "Form_saving");
            Assert.Equal(new[] { "Form_saving" }, seen);
            Assert.False(global_var.Is_File);
            // In folder mode Is_File is false and path lists the parent before its subfolder.
            Assert.Equal(new[] { Windows(root), Windows(sub) }, global_var.path);

            // Checked files of the selected folder go alone, with the folder's name.
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            CheckedListBox files = TestUi.Find<CheckedListBox>(form, "chklst_files");
            Assert.Equal(2, files.Items.Count);
            // Only b.msg is checked, so a.msg must not reach path.
            files.SetItemChecked(files.Items.IndexOf("b.msg"), true);
            // The root node is still checked from the step before, yet the checked file is what
            // gets handed on, as Is_File shows.
            TestUi.Run(() => TestUi.Click(form, "btn_Export_Click"), "Form_saving");
            Assert.True(global_var.Is_File);
            Assert.Equal(new[] { Windows(Path.Combine(sub, "b.msg")) }, global_var.path);
            // Selected_Node holds the folder's name, not its full path.
            Assert.Equal("sub", global_var.Selected_Node);
            form.Dispose();
        }

        [Fact]
        public void About_ShowsTheDemoLicence_HandsLinksToTheShell_AndOpensActivation()
        {
            string bin = TestUi.NewFolder();
            string log = Path.Combine(bin, "opened.txt");
            // A shell script named xdg-open that appends its arguments to a log. It is placed
            // first on PATH so that links handed to the shell opener are written to the log
            // instead of being opened.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$@\" >> " + log + "\n");
            // The script must be executable to be run from PATH.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // PATH entries are joined with ':', the Unix separator.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                Form_About form = new Form_About();
                form.Show();
                // Processes pending window messages so the form is fully loaded before label21 is
                // read.
                Application.DoEvents();
                Assert.Equal("License : Demo", form.Controls.Find("label21", true)[0].Text);
                foreach (string link in new[] { "lnklbl_support_email", "lnklbl_sales_email", "lnklbl_web" })
                {
                    // Each click handler takes a sender and event args, and null is passed for
                    // both.
                    form.GetType().GetMethod(link + "_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
                }
                // The opener runs as a separate process, so this polls up to 50 times at 100 ms,
                // about five seconds, until the log has three lines.
                for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < 3); i++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                // Sorted, because the three opener processes may write in any order.
                Assert.Equal(new[] { "http://www.vendor.example", "mailto:sales@vendor.example", "mailto:support@vendor.example" }, File.ReadAllLines(log).OrderBy(l => l));

                // The licence link opens Form_Activate rather than handing anything to the shell.
                List<string> seen = TestUi.Run(() => form.GetType().GetMethod("lnklbl_licence_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null }), "Form_Activate");
                Assert.Equal(new[] { "Form_Activate" }, seen);
                form.Dispose();
            }
            finally
            {
                // PATH is restored even if an assertion fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
