/*
 * Opened by Form_About's "(change license)" link. Hands the licence key to the activation check of
 * the licence server, and writes nothing itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MSG_Export
{
    public class Form_Activate : Form
    {
        private Label label1;
        private TextBox txt_key;
        internal Button btn_activate;

        public Form_Activate()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// An empty key only gets a prompt; any other text goes to LicenseServer.Activate, and only
        /// a refusal is reported, so on success this handler shows nothing and leaves the form
        /// open.
        /// </summary>
        private void btn_activate_Click(object sender, EventArgs e)
        {
            // Only an exactly empty box counts as missing: a key of spaces is sent to the server
            // as typed.
            if (txt_key.Text == "")
            {
                MessageBox.Show("Please enter the license key", "BelvoTo MSG Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (!LicenseServer.Activate(txt_key.Text))
            {
                MessageBox.Show("Activation failed: the license key was refused", "BelvoTo MSG Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txt_key = new TextBox();
            this.btn_activate = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Text = "License Key :";
            this.txt_key.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txt_key.Location = new Point(130, 21);
            this.txt_key.Name = "txt_key";
            this.txt_key.Size = new Size(260, 22);
            this.btn_activate.BackColor = Color.FromArgb(255, 128, 0);
            this.btn_activate.FlatStyle = FlatStyle.Flat;
            this.btn_activate.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btn_activate.Location = new Point(150, 64);
            this.btn_activate.Name = "btn_activate";
            this.btn_activate.Size = new Size(110, 36);
            this.btn_activate.Text = "Activate";
            this.btn_activate.UseVisualStyleBackColor = false;
            this.btn_activate.Click += new EventHandler(this.btn_activate_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(410, 116);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.txt_key);
            base.Controls.Add(this.btn_activate);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Form_Activate";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "BelvoTo MSG Export (Activation)";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
