/*
 * Runs the conversion that global_var.convert_format names on a background thread and shows its
 * progress from global_var on a timer. Pause and Resume toggle global_var.pause, Stop sets
 * global_var.stop, and the window closes itself once the conversion sets frm_close back to false.
 * The conversion's messages are shown on this window's thread (MessageBox.cs).
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace MSG_Export
{
    public partial class Form_Progress : Form
    {
        // The progress window last opened: the conversion's messages are shown on its thread.
        internal static Form_Progress open;

        public Form_Progress()
        {
            InitializeComponent();
        }

        private void Form_Progress_Load(object sender, EventArgs e)
        {
            global_var.stop = false;
            global_var.pause = false;
            global_var.frm_close = true;
            open = this;
            ThreadStart conversion = null;
            switch (global_var.convert_format)
            {
                case "DOC": conversion = Conversion.DOC_Conversion; break;
                case "EML": conversion = Conversion.EML_Conversion; break;
                case "EMLx": conversion = Conversion.EMLx_Conversion; break;
                case "HTML": conversion = Conversion.HTML_Conversion; break;
                case "MBOX": conversion = Conversion.MBOX_Conversion; break;
                case "MHT": conversion = Conversion.MHT_Conversion; break;
                case "NSF": conversion = Conversion.NSF_Conversion; break;
                case "Office 365": conversion = Conversion.OFFICE_Conversion; break;
                case "PDF": conversion = Conversion.PDF_Conversion; break;
                case "PST": conversion = Conversion.PST_Conversion; break;
                case "RTF": conversion = Conversion.RTF_Conversion; break;
                case "XPS": conversion = Conversion.XPS_Conversion; break;
                case "ZIMBRA": conversion = Conversion.ZIMBRA_Conversion; break;
            }
            Thread worker = new Thread(conversion);
            worker.IsBackground = true;
            worker.Start();
            tmr_progress.Start();
        }

        private void tmr_progress_Tick(object sender, EventArgs e)
        {
            lbl_folder.Text = "Folder : " + global_var.flder_nme;
            lbl_file.Text = "File : " + global_var.file_nme;
            lbl_count.Text = global_var.item_count + " of " + global_var.prgs_max;
            prg_bar.Maximum = Math.Max(global_var.prgs_max, 1);
            prg_bar.Value = Math.Min(global_var.item_count, prg_bar.Maximum);
            if (!global_var.frm_close)
            {
                tmr_progress.Stop();
                this.Close();
            }
        }

        private void btn_Pause_Click(object sender, EventArgs e)
        {
            global_var.pause = !global_var.pause;
            btn_Pause.Text = global_var.pause ? "Resume" : "Pause";
        }

        private void btn_Stop_Click(object sender, EventArgs e)
        {
            global_var.stop = true;
            global_var.pause = false;
        }
    }
}
