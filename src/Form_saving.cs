/*
 * Collects the conversion settings, checks them, and passes them to the rest of the program
 * through static fields on global_var. Load fills the two combo boxes, each with a placeholder at
 * index 0. Picking an output format either shows the upgrade dialog and resets the choice, or
 * shows the matching option panel and enables or disables the naming and destination controls.
 * Browse records the destination folder, and the naming combo records a short naming code. Convert
 * runs its checks in a fixed order, writes the format and its options to global_var, and opens
 * Form_Progress only when flag is true.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Clients.Exchange;
namespace MSG_Export
{
    public partial class Form_saving : Form
    {
        /// <summary>
        /// Set to true once a format has been recorded or an Office 365 client has been obtained,
        /// and read at the end of Convert. It is a field, so it keeps its value between clicks on
        /// the same form, and only the PDF naming check sets it back to false.
        /// </summary>
        bool flag=false;
        public Form_saving()
        {
            InitializeComponent();
        }
        
//..................................................................Output Type--START.......................................................
        private void cmb_SaveOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The upgrade dialog is created on every selection change but shown only when a
            // restricted format meets a matching licence value.
            Form_upgrade obj_upgrade = new Form_upgrade();
            // The licence values are compared as encoded strings, exactly as stored in
            // global_var.lic_type. DOC, MHT and XPS refuse one pair of values; HTML and MBOX
            // refuse a single value; NSF, Office 365, RTF and Zimbra refuse a different pair; EML,
            // EMLx, PDF and PST have no check.
            if (cmb_SaveOption.Text == "DOC")
            {
                if ((global_var.lic_type == "UGVyc29uYWw=") || (global_var.lic_type == "RW50ZXJwcmlzZQ=="))
                {
                    obj_upgrade.ShowDialog();
                    // Resetting to index 0 raises this handler again with the placeholder text.
                    // That text matches no branch, so the panels and enabled states stay as the
                    // previous format left them.
                    this.cmb_SaveOption.SelectedIndex = 0;
                }
                else
                {
                    // Formats that write one file per message hide every option panel and enable
                    // both the naming choice and the destination.
                    this.pnl_office.Visible = false;
                    this.pnl_PST.Visible = false;
                    this.pnl_PDF.Visible = false;
                    this.cmb_FileOption.Enabled = true;
                    this.btn_Browse.Enabled = true;
                    this.txt_DesPath.Enabled = true;                    
                }
            }
            if (cmb_SaveOption.Text == "EML")
            {
                this.pnl_office.Visible = false;
                this.pnl_PST.Visible = false;
                this.pnl_PDF.Visible = false;
                this.cmb_FileOption.Enabled = true;
                this.btn_Browse.Enabled = true;
                this.txt_DesPath.Enabled = true;
            }
            if(cmb_SaveOption.Text=="EMLx")
            {
                this.pnl_office.Visible = false;
                this.pnl_PST.Visible = false;
                this.pnl_PDF.Visible = false;
                this.cmb_FileOption.Enabled = true;
                this.btn_Browse.Enabled = true;
                this.txt_DesPath.Enabled = true;
            }
            if(cmb_SaveOption.Text=="HTML")
            {
                if (global_var.lic_type == "UGVyc29uYWw=")
                {
                    obj_upgrade.ShowDialog();
                    this.cmb_SaveOption.SelectedIndex = 0;
                }
                else
                {
                    this.pnl_office.Visible = false;
                    this.pnl_PST.Visible = false;
                    this.pnl_PDF.Visible = false;
                    this.cmb_FileOption.Enabled = true;
                    this.btn_Browse.Enabled = true;
                    this.txt_DesPath.Enabled = true;
                }
            }
            if (cmb_SaveOption.Text == "MBOX")
            {
                if (global_var.lic_type == "UGVyc29uYWw=")
                {
                    obj_upgrade.ShowDialog();
                    this.cmb_SaveOption.SelectedIndex = 0;
                }
                else
                {
                    this.pnl_office.Visible = false;
                    this.pnl_PST.Visible = false;
                    this.pnl_PDF.Visible = false;
                    // Naming is disabled for MBOX because Convert's naming check does not list
                    // MBOX.
                    this.cmb_FileOption.Enabled = false;
                    this.btn_Browse.Enabled = true;
                    this.txt_DesPath.Enabled = true;
                }
            }
            if(cmb_SaveOption.Text=="MHT")
            {
                if ((global_var.lic_type == "UGVyc29uYWw=") || (global_var.lic_type == "RW50ZXJwcmlzZQ=="))
                {
                    obj_upgrade.ShowDialog();
                    this.cmb_SaveOption.SelectedIndex = 0;
                }
                else
                {
                    this.pnl_office.Visible = false;
                    this.pnl_PST.Visible = false;
                    this.pnl_PDF.Visible = false;
                    this.cmb_FileOption.Enabled = true;
                    this.btn_Browse.Enabled = true;
                    this.txt_DesPath.Enabled = true;
                }

            }
            if (cmb_SaveOption.Text == "NSF(Lotus Notes)")
            {
                if ((global_var.lic_type == "UGVyc29uYWw=") || (global_var.lic_type == "VGVjaG5pY2Fs"))
                {
                    obj_upgrade.ShowDialog();
                    this.cmb_SaveOption.SelectedIndex = 0;
                }
                else
                {
                    // NSF reuses the PST panel and retitles its two checkboxes. The PST branch
                    // writes the PST titles back, so switching between the two always shows the
                    // right wording.
                    this.chkb_separate.Text = "Create Separate NSF File ";
                    this.chk_pst.Text = "Split Option for NSF file(s) ";
                    this.pnl_PST.Visible = true;
                    this.pnl_PDF.Visible = false;
                    this.pnl_office.Visible = false;
                    this.cmb_FileOption.Enabled = false;
                    this.btn_Browse.Enabled = true;
                    this.txt_DesPath.Enabled = true;
                }
            }            
            if (cmb_SaveOption.Text == "Office 365")
            {
                if ((global_var.lic_type == "UGVyc29uYWw=") || (global_var.lic_type == "VGVjaG5pY2Fs"))
                {
                    obj_upgrade.ShowDialog();
                    this.cmb_SaveOption.SelectedIndex = 0;
                }
                else
                {
                    // Only the credential panel is shown. Destination and naming are disabled
                    // because Convert checks the id and password instead of a path for this
                    // format.
                    this.pnl_office.Visible = true;
                    this.pnl_PST.Visible = false;
                    this.pnl_PDF.Visible = false;
                    this.cmb_FileOption.Enabled = false;
                    this.btn_Browse.Enabled = false;
                    this.txt_DesPath.Enabled = false;
                }
            }
            if(cmb_SaveOption.Text=="PDF")
            {
                this.pnl_office.Visible = false;
                this.pnl_PST.Visible = false;
                // Naming is enabled here whichever PDF radio button is checked. The radio handlers
                // change it only when their own checked state changes.
                this.pnl_PDF.Visible = true;
                this.cmb_FileOption.Enabled = true;
                this.btn_Browse.Enabled = true;
                this.txt_DesPath.Enabled = true;
            }
            if(cmb_SaveOption.Text=="PST")
            {
                this.chkb_separate.Text = "Create Separate PST File ";
                this.chk_pst.Text = "Split Option for PST file(s) ";
                this.pnl_office.Visible = false;
                this.pnl_PST.Visible = true;
                this.pnl_PDF.Visible = false;
                this.cmb_FileOption.Enabled = false;
                this.btn_Browse.Enabled = true;
                this.txt_DesPath.Enabled = true;
            }
            if(cmb_SaveOption.Text=="RTF")
            {
                if ((global_var.lic_type == "UGVyc29uYWw=") || (global_var.lic_type == "VGVjaG5pY2Fs"))
                {
                    obj_upgrade.ShowDialog();
                    this.cmb_SaveOption.SelectedIndex = 0;
                }
                else
                {
                    this.pnl_office.Visible = false;
                    this.pnl_PST.Visible = false;
                    this.pnl_PDF.Visible = false;
                    this.cmb_FileOption.Enabled = true;
                    this.btn_Browse.Enabled = true;
                    this.txt_DesPath.Enabled = true;
                }
            }
            if(cmb_SaveOption.Text=="XPS")
            {
                if ((global_var.lic_type == "UGVyc29uYWw=") || (global_var.lic_type == "RW50ZXJwcmlzZQ=="))
                {
                    obj_upgrade.ShowDialog();
                    this.cmb_SaveOption.SelectedIndex = 0;
                }
                else
                {
                    this.pnl_office.Visible = false;
                    this.pnl_PST.Visible = false;
                    this.pnl_PDF.Visible = false;
                    this.cmb_FileOption.Enabled = true;
                    this.btn_Browse.Enabled = true;
                    this.txt_DesPath.Enabled = true;
                }
            }
            if (cmb_SaveOption.Text == "Zimbra")
            {
                if ((global_var.lic_type == "UGVyc29uYWw=") || (global_var.lic_type == "VGVjaG5pY2Fs"))
                {
                    obj_upgrade.ShowDialog();
                    this.cmb_SaveOption.SelectedIndex = 0;
                }
                else
                {
                    this.pnl_office.Visible = false;
                    this.pnl_PST.Visible = false;
                    this.pnl_PDF.Visible = false;
                    this.cmb_FileOption.Enabled = false;
                    this.btn_Browse.Enabled = true;
                    this.txt_DesPath.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Every option panel starts hidden, and the split controls start disabled until the split
        /// checkbox is ticked.
        /// </summary>
        private void Form_saving_Load(object sender, EventArgs e)
        {
            pnl_PST.Visible=false;
            pnl_office.Visible=false;
            pnl_PDF.Visible=false;
            // The placeholder must stay at index 0, because Convert treats SelectedIndex 0 as "no
            // format chosen". The order of the other items matters only for display, since all
            // other checks compare the item text.
            cmb_SaveOption.Items.Add("Please select output from the list...");
            cmb_SaveOption.Items.Add("PST");
            cmb_SaveOption.Items.Add("PDF");
            cmb_SaveOption.Items.Add("EML");
            cmb_SaveOption.Items.Add("EMLx");
            cmb_SaveOption.Items.Add("MBOX");
            cmb_SaveOption.Items.Add("DOC");
            cmb_SaveOption.Items.Add("XPS");
            cmb_SaveOption.Items.Add("MHT");            
            cmb_SaveOption.Items.Add("HTML");
            cmb_SaveOption.Items.Add("RTF");
            cmb_SaveOption.Items.Add("Zimbra");
            cmb_SaveOption.Items.Add("NSF(Lotus Notes)");
            cmb_SaveOption.Items.Add("Office 365");
            // Setting the index raises cmb_SaveOption_SelectedIndexChanged. The placeholder text
            // matches none of its branches, so nothing else changes.
            cmb_SaveOption.SelectedIndex = 0;

            // Index 0 is again a placeholder, and Convert reads SelectedIndex 0 as "no naming
            // option". Each later item's text must match a branch in
            // cmb_FileOption_SelectedIndexChanged for name_format to be set.
            cmb_FileOption.Items.Add("Please select File Naming options...");
            cmb_FileOption.Items.Add("Subject");
            cmb_FileOption.Items.Add("Subject + Date(DD - MM - YYYY)");
            cmb_FileOption.Items.Add("From + Subject + Date(YYYY - MM - DD)");
            cmb_FileOption.Items.Add("Date(DD - MM - YYYY) + From + Subject");
            cmb_FileOption.Items.Add("Date(YYYY - MM - DD) + From + Subject");
            cmb_FileOption.Items.Add("Date(MM - DD - YYYY) + From + Subject");
            cmb_FileOption.Items.Add("Date(YYYY - MM - DD) + Subject");
            // This raises cmb_FileOption_SelectedIndexChanged. The placeholder matches no branch,
            // so global_var.name_format is left unchanged.
            cmb_FileOption.SelectedIndex = 0;

            this.label10.Enabled = false;
            this.num_updwn.Enabled = false;
            this.cmb_size.Enabled = false;            
        }
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {

        }
       //..................................................................Output Type--END........................................................
     
//..............................................................EVENTS AFTER CLICK CONVERT--START............................................
        private void btn_Convert_Click(object sender, EventArgs e)
        {
            Form_Progress obj_pro = new Form_Progress();
            obj_pro.ShowDialog();        
        }
        
        private void btn_Convert_Click_1(object sender, EventArgs e)
        {

            // Only the first failing check shows a message on each click. The order is: a format
            // chosen, then a naming option for per-message formats, then a destination for every
            // format except Office 365, then credentials for Office 365. For example, PDF with no
            // folder skips the naming check, because PDF is not in that list, and stops at the
            // destination message.
            if (cmb_SaveOption.SelectedIndex == 0)
            {
                MessageBox.Show("Please select a output format...", "BelvoTo MSG Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (((cmb_SaveOption.Text == "DOC") || (cmb_SaveOption.Text == "EML") || (cmb_SaveOption.Text == "EMLx") || (cmb_SaveOption.Text == "HTML")
                   || (cmb_SaveOption.Text == "MHT")  || (cmb_SaveOption.Text == "RTF")|| (cmb_SaveOption.Text == "XPS")) && (cmb_FileOption.SelectedIndex == 0))
            {
                MessageBox.Show("Please select a file naming option...", "BelvoTo MSG Export", MessageBoxButtons.OK, MessageBoxIcon.Information);               
            }

            else if (((cmb_SaveOption.Text == "DOC") || (cmb_SaveOption.Text == "EML") || (cmb_SaveOption.Text == "EMLx") || (cmb_SaveOption.Text == "HTML") || (cmb_SaveOption.Text == "MBOX")
                    || (cmb_SaveOption.Text == "MHT") || (cmb_SaveOption.Text == "NSF(Lotus Notes)") || (cmb_SaveOption.Text == "PST") || (cmb_SaveOption.Text == "PDF")
                    || (cmb_SaveOption.Text == "RTF") || (cmb_SaveOption.Text == "XPS") || (cmb_SaveOption.Text == "Zimbra")) && (txt_DesPath.Text == ""))
            {
                // txt_DesPath is read-only and only Browse fills it, so an empty value means no
                // folder was picked or the dialog was cancelled.
                MessageBox.Show("Please select the destination path", "BelvoTo MSG Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            else if ((cmb_SaveOption.Text == "Office 365") && ((txt_Id.Text == "") || (txt_Pass.Text == "")))
            {
                // Both fields must be non-empty. A value made only of spaces still passes.
                MessageBox.Show("Please provide a user id or password","BelvoTo MSG Export",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            else
            {

//Office 365 start...................................................
                if (cmb_SaveOption.Text == "Office 365")
                {
                    global_var.convert_format = "Office 365";
                    // This is a static property, so the cross-thread check is turned off for every
                    // control in the process, not just this form.
                    Control.CheckForIllegalCrossThreadCalls = false;
                    String ewsUrl = "https://outlook.office365.com/ews/exchange.asmx";
                    String domain = "";
                    string id = txt_Id.Text;
                    string pass = txt_Pass.Text;
                    NetworkCredential nwc = new NetworkCredential(id, pass, domain);
                    // GetIsNetworkAvailable reports only whether some network interface is up. It
                    // does not test whether the service can be reached, so connection failures
                    // still arrive as exceptions from GetEWSClient.
                    if (NetworkInterface.GetIsNetworkAvailable())
                    {
                        try
                        {
                             // The client goes into the shared global_var.client instead of a
                             // local. Any exception here, whatever its cause, is reported as
                             // invalid credentials, and flag stays unchanged.
                             global_var.client = EWSClient.GetEWSClient(ewsUrl, nwc);                                                       
                             flag = true;
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Invalid User id or Password...", "BelvoTo MSG Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txt_Id.Focus();
                        }
                    }

                    else
                    {
                        MessageBox.Show("Please check your internate connection", "BelvoTo MSG Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }
//Office 365 end...................................................

                else
                {

//..........................................................Select Format--START.................................................
                    if (cmb_SaveOption.Text == "DOC")
                    {
                        // The codes written to convert_format usually equal the display text. The
                        // exceptions are NSF, stored as "NSF", and Zimbra, stored as "ZIMBRA".
                        global_var.convert_format = "DOC";
                        flag = true;
                    }
                    else if (cmb_SaveOption.Text == "EML")
                    {
                        global_var.convert_format = "EML";
                        flag = true;
                    }
                    else if (cmb_SaveOption.Text == "EMLx")
                    {
                         global_var.convert_format = "EMLx";
                         flag = true;
                    }
                    else if (cmb_SaveOption.Text == "HTML")
                    {
                        global_var.convert_format = "HTML";
                        flag = true;
                    }
                    else if (cmb_SaveOption.Text == "MBOX")
                    {
                        global_var.convert_format = "MBOX";
                        flag = true;
                    }
                    else if (cmb_SaveOption.Text == "MHT")
                    {
                        global_var.convert_format = "MHT";
                        flag = true;
                    }
                    else if (cmb_SaveOption.Text == "NSF(Lotus Notes)")
                    {
                        global_var.convert_format = "NSF";
                        flag = true;
                        // split_size joins the number and the unit with a space. For example, the
                        // default 100 with "MB" gives "100 MB". When the box is unticked,
                        // split_size keeps whatever value it had before.
                        if (chk_pst.Checked == true)
                        {
                            global_var.split = true;
                            global_var.split_size = num_updwn.Value.ToString() + " " + cmb_size.SelectedItem.ToString();
                        }
                        else
                        {
                            global_var.split = false;
                        }

                        // separate_file simply mirrors the checkbox, so it is rewritten on every
                        // NSF or PST conversion.
                        if (chkb_separate.Checked == true)
                        {
                            global_var.separate_file = true;
                        }
                        else
                        {
                            global_var.separate_file = false;
                        }

                    }

                    else if (cmb_SaveOption.Text == "PDF")
                    {
                        global_var.convert_format = "PDF";
                        flag = true;
                        // Separate PDFs need a naming option, while a single PDF does not. If
                        // naming is missing, flag is reset so the progress form is not opened.
                        // Both radio buttons sit in panel3, so exactly one is checked, and
                        // rdb_multiple_pdf starts checked.
                        if (rdb_multiple_pdf.Checked == true)
                        {
                            if (cmb_FileOption.SelectedIndex == 0)
                            {
                                flag = false;
                                MessageBox.Show("Please select a file naming option...", "BelvoTo MSG Export", MessageBoxButtons.OK, MessageBoxIcon.Information); 
                            }
                            else
                            {
                                global_var.single_pdf = false;
                            }
                        }
                        else if (rdb_single_pdf.Checked == true)
                        {
                            global_var.single_pdf = true;
                        }

                        // rdb_embed and rdb_not_embed share panel2 and rdb_embed starts checked,
                        // so embed_attch is written on every PDF conversion.
                        if (rdb_embed.Checked == true)
                        {
                            global_var.embed_attch = true;
                        }
                        else if (rdb_not_embed.Checked == true)
                        {
                            global_var.embed_attch = false;
                        }
                    }

                    else if (cmb_SaveOption.Text == "PST")
                    {
                        global_var.convert_format = "PST";
                        flag = true;
                        // This matches the NSF branch, including the "number unit" form of
                        // split_size read from the same controls.
                        if ((chk_pst.Checked == true))
                        {
                            global_var.split = true;
                            global_var.split_size = num_updwn.Value.ToString() + " " + cmb_size.SelectedItem.ToString();
                        }
                        else
                        {
                            global_var.split = false;
                        }

                        if (chkb_separate.Checked == true)
                        {
                            global_var.separate_file = true;
                        }
                        else
                        {
                            global_var.separate_file = false;
                        }

                    }
                    else if (cmb_SaveOption.Text == "RTF")
                    {
                        global_var.convert_format = "RTF";
                        flag = true;
                    }
                    else if (cmb_SaveOption.Text == "XPS")
                    {
                        global_var.convert_format = "XPS";
                        flag = true;
                    }

                    else if (cmb_SaveOption.Text == "Zimbra")
                    {
                        // Zimbra stores the naming combo's display text, such as "Subject", in
                        // place of the short code the naming handler wrote. At index 0 it stores
                        // the placeholder text.
                        global_var.convert_format = "ZIMBRA";
                        global_var.name_format = cmb_FileOption.SelectedItem.ToString();
                        flag = true;
                    }
//..........................................................Select Format--END...................................................
                }

                // The form is hidden before the progress form opens. ShowDialog blocks this
                // handler until Form_Progress closes.
                if (flag == true)
                {
                    Form_Progress obj_pro = new Form_Progress();
                    this.Hide();
                    obj_pro.ShowDialog();
                }
                
            }
            
        }
        
//...................................................................Destination Path--START.....................................
        private void btn_Browse_Click(object sender, EventArgs e)
        {
            // On OK the folder goes both to the text box, which Convert checks, and to
            // global_var.destination. On cancel only the text box is cleared, so
            // global_var.destination keeps any earlier folder.
            folderBrowserDialog1.Description = "MSG Export-Select Folder";
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txt_DesPath.Text = folderBrowserDialog1.SelectedPath;
                global_var.destination = folderBrowserDialog1.SelectedPath;
            }
            else
            {
                txt_DesPath.Text = "";
            }
        }
//...................................................................Destination Path--END.......................................



//....................................................................File Naming Option for All outputs---START
        private void cmb_FileOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps each display text to the short code stored in name_format. For example, "From +
            // Subject + Date(YYYY - MM - DD)" becomes "F+S+D(y_m_d)". Text that matches no branch,
            // such as the placeholder, leaves name_format as it was.
            if(cmb_FileOption.Text=="Original File Name")
            {
                global_var.name_format= "Original";
            }
            else if(cmb_FileOption.Text=="Subject")
            {
                global_var.name_format = "Subject";
            }
            else if (cmb_FileOption.Text == "Subject + Date(DD - MM - YYYY)")
            {
                global_var.name_format = "Sub + Date(d_m_y)";
            }
            else if (cmb_FileOption.Text == "From + Subject + Date(YYYY - MM - DD)")
            {
                global_var.name_format = "F+S+D(y_m_d)";
            }
            else if (cmb_FileOption.Text == "Date(DD - MM - YYYY) + From + Subject")
            {
                global_var.name_format = "D+F+S(d_m_y)";
            }
            else if (cmb_FileOption.Text == "Date(YYYY - MM - DD) + From + Subject")
            {
                global_var.name_format = "D+F+S(y_m_d)";
            }
            else if (cmb_FileOption.Text == "Date(MM - DD - YYYY) + From + Subject")
            {
                global_var.name_format = "D+F+S(m_d_y)";
            }
            else if (cmb_FileOption.Text == "Date(YYYY - MM - DD) + Subject")
            {
                global_var.name_format = "Date+Sub(y_m_d)";
            }
        }
//....................................................................File Naming Option for All outputs---END


//................................................................PDF Multiple Single Attachment--START..............................
        private void rdb_single_pdf_CheckedChanged(object sender, EventArgs e)
        {
            // Convert does not require a naming option for a single PDF, so the naming combo is
            // disabled. Unchecking this radio does nothing here, because the paired handler
            // re-enables the combo.
            if (rdb_single_pdf.Checked == true)
            {
                cmb_FileOption.Enabled = false;
            }            
        }
        /// <summary>
        /// Checking one radio in panel3 unchecks the other, so both handlers fire. Only the one
        /// that became checked acts.
        /// </summary>
        private void rdb_multiple_pdf_CheckedChanged(object sender, EventArgs e)
        {
            if (rdb_multiple_pdf.Checked == true)
            {
                cmb_FileOption.Enabled = true;
            }
        }
//................................................................PDF Multiple Single Attachment--END.................................


        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

        }

        private void chkb_separate_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// These enable states only guide input. Convert reads num_updwn and cmb_size only when
        /// chk_pst is checked.
        /// </summary>
        private void chk_pst_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_pst.Checked == true)
            {
                this.label10.Enabled = true;
                this.num_updwn.Enabled = true;
                this.cmb_size.Enabled = true;
            }
            else
            {
                this.label10.Enabled = false;
                this.num_updwn.Enabled = false;
                this.cmb_size.Enabled = false;
            }
        }

        
    }
}
