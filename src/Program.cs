using System;
using System.Windows.Forms;

namespace MSG_Export
{
    static class Program
    {
        /// <summary>
        /// The main entry point: runs the main window, which hands the chosen source to the rest.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form_Main());
        }
    }
}
