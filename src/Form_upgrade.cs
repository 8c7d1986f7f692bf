/*
 * Shown by Form_saving when the chosen format lies outside the licence tier in global_var.lic_type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MSG_Export
{
    public class Form_upgrade : Form
    {
        private Label label1;
        internal Button btn_ok;

        public Form_upgrade()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// OK only closes; no DialogResult is set, so a caller that opened this form with
        /// ShowDialog gets Cancel back.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.btn_ok = new Button();
            base.SuspendLayout();
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(340, 50);
            this.label1.Text = "This output format is not included in your license. Please upgrade to a higher license to use it.";
            this.btn_ok.BackColor = Color.FromArgb(255, 128, 0);
            this.btn_ok.FlatStyle = FlatStyle.Flat;
            this.btn_ok.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btn_ok.Location = new Point(141, 80);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new Size(98, 36);
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = false;
            this.btn_ok.Click += new EventHandler(this.btn_ok_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(380, 130);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btn_ok);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Form_upgrade";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "BelvoTo MSG Export (Upgrade License)";
            base.ResumeLayout(false);
        }
    }
}
