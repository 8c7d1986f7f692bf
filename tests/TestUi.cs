using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Every test shares global_var and one display: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MSG_Export.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would, closing the modal windows that a job opens
    /// (message boxes and the named dialogs) from a timer, and recording what they said.
    /// </summary>
    static class TestUi
    {
        public static List<string> Run(Action action, params string[] close)
        {
            List<string> seen = new List<string>();
            HashSet<Form> closed = new HashSet<Form>();
            using (new System.Threading.Timer(_ => CloseOpen(seen, closed, close), null, 300, 300))
            {
                action();
            }
            return seen;
        }

        static void CloseOpen(List<string> seen, HashSet<Form> closed, string[] close)
        {
            Form[] forms;
            try
            {
                forms = Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                return;
            }
            foreach (Form form in forms)
            {
                string name = form.GetType().Name;
                if ((name == "MessageBoxForm" || close.Contains(name)) && form.Visible && form.IsHandleCreated)
                {
                    lock (seen)
                    {
                        if (!closed.Add(form))
                        {
                            continue;
                        }
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        seen.Add(text != null ? (string)text.GetValue(form) : name);
                    }
                    form.BeginInvoke(new Action(form.Close));
                }
            }
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Chooses the format, naming option and destination in Form_saving, lets options set the
        /// rest, and clicks Convert; the progress window runs the conversion until it closes.
        /// </summary>
        public static List<string> Export(string format, string naming, string destination, Action<Form> options = null)
        {
            global_var.destination = destination;
            Form_saving form = new Form_saving();
            form.Show();
            Find<ComboBox>(form, "cmb_SaveOption").SelectedItem = format;
            if (naming != null)
            {
                Find<ComboBox>(form, "cmb_FileOption").SelectedItem = naming;
            }
            Find<TextBox>(form, "txt_DesPath").Text = destination;
            options?.Invoke(form);
            List<string> seen = Run(() => Click(form, "btn_Convert_Click_1"));
            form.Dispose();
            return seen;
        }

        /// <summary>
        /// A new empty folder under the system's temporary folder.
        /// </summary>
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "msgexport-test", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Hands folders to global_var as the main window does: "\\" between the parts.
        /// </summary>
        public static void Source(bool isFile, params string[] paths)
        {
            global_var.Is_File = isFile;
            global_var.path = paths.Select(p => p.Replace(Path.DirectorySeparatorChar, '\\')).ToList();
            global_var.Selected_Node = isFile ? Path.GetFileName(Path.GetDirectoryName(paths[0])) : null;
        }
    }
}
