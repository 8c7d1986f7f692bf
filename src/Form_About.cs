/*
 * Shows an about window whose licence lines are filled in each time it is activated, from values
 * stored under a current-user registry key. Form_About_Activated copies the Data1 value into
 * global_var.lic. Unless it equals a fixed marker, it then decodes the Data5 date and compares it
 * with the current time, choosing active-licence text keyed by Data4 or expired text. Text the
 * handler leaves alone keeps its designer default. The link labels hand mail and web addresses to
 * the shell, and the licence link swaps this window for Form_Activate.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;

namespace MSG_Export
{
    public class Form_About : Form
    {
        /// <summary>
        /// Opened writable on every activation and kept in this field.
        /// </summary>
        private RegistryKey key;
        private Panel panel2;
        private Label label13;
        private Label label14;
        private Label label15;
        internal Button btn_ok;
        private Label label16;
        private Label label17;
        private LinkLabel lnklbl_support_email;
        private LinkLabel lnklbl_sales_email;
        private Label label18;
        private Label label19;
        private Label label20;
        private LinkLabel lnklbl_web;
        private Label label21;
        private Label label22;
        private Label label23;
        private Label label24;
        private LinkLabel lnklbl_licence;
        private IContainer components = null;
        public Form_About()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Hiding first takes this window off screen while the modal activation dialog runs;
        /// ShowDialog blocks until that dialog closes, and this handler never shows the about
        /// window again.
        /// </summary>
        private void lnklbl_licence_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Hide();
            Form_Activate form_Activate = new Form_Activate();
            form_Activate.ShowDialog();
        }

        /// <summary>
        /// The OK button is the way to dismiss the window, because ControlBox is false and there is
        /// no title-bar close box.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Hands an address to the shell. Mono's shell execute finds xdg-open but never runs it, so
        /// there the address goes to xdg-open directly.
        /// </summary>
        private static void Open(string address)
        {
            try
            {
                Process.Start(address);
            }
            catch (Win32Exception)
            {
                Process.Start("xdg-open", address);
            }
        }

        private void lnklbl_support_email_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start with a mailto URI opens the shell's default mail handler.
            Open("mailto:support@vendor.example");
        }

        private void lnklbl_sales_email_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Open("mailto:sales@vendor.example");
        }

        private void lnklbl_web_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Open("http://www.vendor.example");
        }

        /// <summary>
        /// Activated fires whenever the window gains focus, so the registry is re-read on each
        /// activation. If the key is missing, nothing changes and the designer's demo text stays.
        /// </summary>
        private void Form_About_Activated(object sender, EventArgs e)
        {
            this.key = Registry.CurrentUser.OpenSubKey("BelvoTo\\CME", true);
            if (this.key != null)
            {
                DateTime dateTime;
                object value = this.key.GetValue("Data1");
                global_var.lic = value.ToString();
                // When Data1 equals this marker, every label keeps its designer default.
                if (global_var.lic != "ZGVtbw")
                {
                    object value2 = this.key.GetValue("Data5");
                    // Data5 holds Base64 of UTF-8 date text, parsed with the exact pattern
                    // dd/MM/yyyy and the invariant culture, so "05/03/2030" becomes 5 March 2030
                    // at midnight.
                    byte[] bytes = System.Convert.FromBase64String(value2.ToString());
                    string @string = Encoding.UTF8.GetString(bytes);
                    object value3 = this.key.GetValue("Data4");
                    dateTime = DateTime.ParseExact(@string, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    // The test is strictly greater, against a midnight value. With "05/03/2030"
                    // and a current time of 09:00 on that day, the date is not greater, so the
                    // expired branch runs.
                    if (dateTime > DateTime.Now)
                    {
                        // Data4 is matched against three fixed strings to pick the tier; any other
                        // value falls through to the demo title.
                        if (value3.ToString() == "UGVyc29uYWw=")
                        {
                            this.Text = "BelvoTo MSG Export (Personal License)";
                            this.label21.Text = "License : Personal";
                            this.label17.Text = "You are activated to personal license";
                            // This exact text shows "Lifetime" instead of the date. It is a string
                            // comparison, so only identical formatting matches.
                            if (@string == "20/10/2116")
                            {
                                this.label16.Text = "Validity : Lifetime";
                                return;
                            }
                            this.label16.Text = "Validity : " + @string;
                            return;
                        }
                        else
                        {
                            if (value3.ToString() == "VGVjaG5pY2Fs")
                            {
                                this.Text = "BelvoTo MSG Export (Technical License)";
                                this.label21.Text = "License : Technical";
                                this.label17.Text = "You are activated to technical license";
                                if (@string == "20/10/2116")
                                {
                                    this.label16.Text = "Validity : Lifetime";
                                    return;
                                }
                                this.label16.Text = "Validity : " + @string;
                                return;
                            }
                            else
                            {
                                if (value3.ToString() == "RW50ZXJwcmlzZQ==")
                                {
                                    this.Text = "BelvoTo MSG Export (Enterprise License)";
                                    this.label21.Text = "License : Enterprise";
                                    this.label17.Text = "You are activated to enterprise license";
                                    if (@string == "20/10/2116")
                                    {
                                        this.label16.Text = "Validity : Lifetime";
                                        return;
                                    }
                                    this.label16.Text = "Validity : " + @string;
                                    return;
                                }
                                else
                                {
                                    // For an unrecognised tier, label16 and label17 keep their
                                    // designer text, and global_var.lic keeps the Data1 value.
                                    this.Text = "BelvoTo MSG Export (Demo Version)";
                                    this.label21.Text = "License : Demo";
                                }
                            }
                        }
                    }
                    else
                    {
                        this.Text = "BelvoTo MSG Export (Demo Version)";
                        this.label21.Text = "License : Expired";
                        this.label17.Text = "Your license has been expired";
                        this.label16.Text = "Validity : " + @string;
                        // Only this branch overwrites the value read from Data1.
                        global_var.lic = "Expired";
                    }
                }
            }
        }
        /// <summary>
        /// Disposes the designer's component container, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls inside panel2 and wires every event handler, including Activated, so
        /// the constructor must call it. Suspending layout first batches the property changes into
        /// one layout pass at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_About));
            this.panel2 = new Panel();
            this.label13 = new Label();
            this.label14 = new Label();
            this.label15 = new Label();
            this.btn_ok = new Button();
            this.label16 = new Label();
            this.label17 = new Label();
            this.lnklbl_support_email = new LinkLabel();
            this.lnklbl_sales_email = new LinkLabel();
            this.label18 = new Label();
            this.label19 = new Label();
            this.label20 = new Label();
            this.lnklbl_web = new LinkLabel();
            this.label21 = new Label();
            this.label22 = new Label();
            this.label23 = new Label();
            this.label24 = new Label();
            this.lnklbl_licence = new LinkLabel();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.panel2.BackColor = Color.FromArgb(230, 230, 230);
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.btn_ok);
            this.panel2.Controls.Add(this.label16);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.lnklbl_support_email);
            this.panel2.Controls.Add(this.lnklbl_sales_email);
            this.panel2.Controls.Add(this.label18);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.lnklbl_web);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.label22);
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.label24);
            this.panel2.Controls.Add(this.lnklbl_licence);
            this.panel2.Location = new Point(7, 7);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(422, 300);
            this.panel2.TabIndex = 19;
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label13.Location = new Point(153, 54);
            this.label13.Name = "label13";
            this.label13.Size = new Size(186, 16);
            this.label13.TabIndex = 16;
            this.label13.Text = "2018 BelvoTo Technologies";
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Arial", 24f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label14.ForeColor = Color.Black;
            this.label14.Location = new Point(200, 16);
            this.label14.Name = "label14";
            this.label14.Size = new Size(104, 36);
            this.label14.TabIndex = 14;
            this.label14.Text = "Export";
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Arial", 24f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label15.ForeColor = Color.FromArgb(255, 128, 0);
            this.label15.Location = new Point(120, 16);
            this.label15.Name = "label15";
            this.label15.Size = new Size(88, 36);
            this.label15.TabIndex = 13;
            this.label15.Text = "MSG";
            this.btn_ok.BackColor = Color.FromArgb(255, 128, 0);
            this.btn_ok.BackgroundImageLayout = ImageLayout.Stretch;
            this.btn_ok.Cursor = Cursors.Hand;
            this.btn_ok.FlatStyle = FlatStyle.Flat;
            this.btn_ok.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btn_ok.ForeColor = Color.Black;
            this.btn_ok.Location = new Point(164, 249);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new Size(98, 36);
            this.btn_ok.TabIndex = 12;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = false;
            this.btn_ok.Click += this.btn_ok_Click;
            this.label16.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label16.Location = new Point(30, 222);
            this.label16.Name = "label16";
            this.label16.Size = new Size(357, 24);
            this.label16.TabIndex = 11;
            this.label16.Text = "upto10 EML per folder.";
            this.label16.TextAlign = ContentAlignment.TopCenter;
            this.label17.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label17.Location = new Point(30, 202);
            this.label17.Name = "label17";
            this.label17.RightToLeft = RightToLeft.Yes;
            this.label17.Size = new Size(357, 20);
            this.label17.TabIndex = 10;
            this.label17.Text = "Demo Version of EML Export converts only ";
            this.label17.TextAlign = ContentAlignment.MiddleCenter;
            this.lnklbl_support_email.AutoSize = true;
            this.lnklbl_support_email.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lnklbl_support_email.Location = new Point(193, 170);
            this.lnklbl_support_email.Name = "lnklbl_support_email";
            this.lnklbl_support_email.Size = new Size(153, 16);
            this.lnklbl_support_email.TabIndex = 9;
            this.lnklbl_support_email.TabStop = true;
            this.lnklbl_support_email.Text = "support@vendor.example";
            this.lnklbl_support_email.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnklbl_support_email_LinkClicked);
            this.lnklbl_sales_email.AutoSize = true;
            this.lnklbl_sales_email.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lnklbl_sales_email.Location = new Point(193, 153);
            this.lnklbl_sales_email.Name = "lnklbl_sales_email";
            this.lnklbl_sales_email.Size = new Size(141, 16);
            this.lnklbl_sales_email.TabIndex = 8;
            this.lnklbl_sales_email.TabStop = true;
            this.lnklbl_sales_email.Text = "sales@vendor.example";
            this.lnklbl_sales_email.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnklbl_sales_email_LinkClicked);
            this.label18.AutoSize = true;
            this.label18.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label18.Location = new Point(74, 170);
            this.label18.Name = "label18";
            this.label18.Size = new Size(113, 16);
            this.label18.TabIndex = 7;
            this.label18.Text = "Support Email :";
            this.label19.AutoSize = true;
            this.label19.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label19.Location = new Point(88, 153);
            this.label19.Name = "label19";
            this.label19.Size = new Size(99, 16);
            this.label19.TabIndex = 6;
            this.label19.Text = "Sales Email :";
            this.label20.AutoSize = true;
            this.label20.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label20.Location = new Point(114, 136);
            this.label20.Name = "label20";
            this.label20.Size = new Size(73, 16);
            this.label20.TabIndex = 5;
            this.label20.Text = "Website :";
            this.lnklbl_web.AutoSize = true;
            this.lnklbl_web.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lnklbl_web.Location = new Point(193, 136);
            this.lnklbl_web.Name = "lnklbl_web";
            this.lnklbl_web.Size = new Size(124, 16);
            this.lnklbl_web.TabIndex = 4;
            this.lnklbl_web.TabStop = true;
            this.lnklbl_web.Text = "www.vendor.example";
            this.lnklbl_web.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnklbl_web_LinkClicked);
            this.label21.AutoSize = true;
            this.label21.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label21.Location = new Point(262, 90);
            this.label21.Name = "label21";
            this.label21.Size = new Size(115, 16);
            this.label21.TabIndex = 3;
            this.label21.Text = "License : Demo";
            this.label22.AutoSize = true;
            this.label22.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label22.Location = new Point(27, 90);
            this.label22.Name = "label22";
            this.label22.Size = new Size(93, 16);
            this.label22.TabIndex = 2;
            this.label22.Text = "Version : 1.0";
            this.label23.AutoSize = true;
            this.label23.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label23.Location = new Point(74, 52);
            this.label23.Name = "label23";
            this.label23.Size = new Size(65, 16);
            this.label23.TabIndex = 1;
            this.label23.Text = "Copyright";
            this.label24.AutoSize = true;
            this.label24.BackColor = Color.Transparent;
            this.label24.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label24.Location = new Point(136, 51);
            this.label24.Name = "label24";
            this.label24.Size = new Size(20, 20);
            this.label24.TabIndex = 15;
            this.label24.Text = "©";
            this.lnklbl_licence.AutoSize = true;
            this.lnklbl_licence.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lnklbl_licence.Location = new Point(263, 109);
            this.lnklbl_licence.Name = "lnklbl_licence";
            this.lnklbl_licence.Size = new Size(116, 18);
            this.lnklbl_licence.TabIndex = 17;
            this.lnklbl_licence.TabStop = true;
            this.lnklbl_licence.Text = "(change license)";
            this.lnklbl_licence.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnklbl_licence_LinkClicked);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(437, 314);
            base.ControlBox = false;
            base.Controls.Add(this.panel2);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Form_About";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "BelvoTo MSG Export";
            base.Activated += new EventHandler(this.Form_About_Activated);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
