namespace MSG_Export
{
    partial class Form_saving
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_saving));
            this.cmb_SaveOption = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pnl_PST = new System.Windows.Forms.Panel();
            this.chkb_separate = new System.Windows.Forms.CheckBox();
            this.cmb_size = new System.Windows.Forms.ComboBox();
            this.chk_pst = new System.Windows.Forms.CheckBox();
            this.num_updwn = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.pnl_PDF = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdb_not_embed = new System.Windows.Forms.RadioButton();
            this.rdb_embed = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rdb_multiple_pdf = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.rdb_single_pdf = new System.Windows.Forms.RadioButton();
            this.pnl_office = new System.Windows.Forms.Panel();
            this.txt_Pass = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_Id = new System.Windows.Forms.TextBox();
            this.btn_Convert = new System.Windows.Forms.Button();
            this.btn_Browse = new System.Windows.Forms.Button();
            this.txt_DesPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmb_FileOption = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.pnl_PST.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_updwn)).BeginInit();
            this.pnl_PDF.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnl_office.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmb_SaveOption
            // 
            this.cmb_SaveOption.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.cmb_SaveOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SaveOption.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_SaveOption.FormattingEnabled = true;
            this.cmb_SaveOption.Location = new System.Drawing.Point(214, 25);
            this.cmb_SaveOption.Name = "cmb_SaveOption";
            this.cmb_SaveOption.Size = new System.Drawing.Size(200, 23);
            this.cmb_SaveOption.TabIndex = 132;
            this.cmb_SaveOption.SelectedIndexChanged += new System.EventHandler(this.cmb_SaveOption_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(41, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(167, 20);
            this.label3.TabIndex = 131;
            this.label3.Text = "Select Saving Options :";
            // 
            // pnl_PST
            // 
            this.pnl_PST.Controls.Add(this.chkb_separate);
            this.pnl_PST.Controls.Add(this.cmb_size);
            this.pnl_PST.Controls.Add(this.chk_pst);
            this.pnl_PST.Controls.Add(this.num_updwn);
            this.pnl_PST.Controls.Add(this.label10);
            this.pnl_PST.Location = new System.Drawing.Point(78, 60);
            this.pnl_PST.Name = "pnl_PST";
            this.pnl_PST.Size = new System.Drawing.Size(288, 111);
            this.pnl_PST.TabIndex = 149;
            // 
            // chkb_separate
            // 
            this.chkb_separate.AutoSize = true;
            this.chkb_separate.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkb_separate.Location = new System.Drawing.Point(4, 12);
            this.chkb_separate.Name = "chkb_separate";
            this.chkb_separate.Size = new System.Drawing.Size(173, 21);
            this.chkb_separate.TabIndex = 144;
            this.chkb_separate.Text = "Create Separate PST File ";
            this.chkb_separate.UseVisualStyleBackColor = true;
            this.chkb_separate.CheckedChanged += new System.EventHandler(this.chkb_separate_CheckedChanged);
            // 
            // cmb_size
            // 
            this.cmb_size.FormattingEnabled = true;
            this.cmb_size.Items.AddRange(new object[] {
            "MB",
            "GB"});
            this.cmb_size.Location = new System.Drawing.Point(235, 73);
            this.cmb_size.Name = "cmb_size";
            this.cmb_size.Size = new System.Drawing.Size(44, 21);
            this.cmb_size.TabIndex = 143;
            this.cmb_size.Text = "MB";
            // 
            // chk_pst
            // 
            this.chk_pst.AutoSize = true;
            this.chk_pst.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.chk_pst.Location = new System.Drawing.Point(3, 41);
            this.chk_pst.Name = "chk_pst";
            this.chk_pst.Size = new System.Drawing.Size(181, 21);
            this.chk_pst.TabIndex = 113;
            this.chk_pst.Text = "Split Option for PST file(s) ";
            this.chk_pst.UseVisualStyleBackColor = true;
            this.chk_pst.CheckedChanged += new System.EventHandler(this.chk_pst_CheckedChanged);
            // 
            // num_updwn
            // 
            this.num_updwn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.num_updwn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.num_updwn.Location = new System.Drawing.Point(126, 74);
            this.num_updwn.Name = "num_updwn";
            this.num_updwn.Size = new System.Drawing.Size(89, 20);
            this.num_updwn.TabIndex = 116;
            this.num_updwn.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(18, 75);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(87, 17);
            this.label10.TabIndex = 114;
            this.label10.Text = "Split file after";
            // 
            // pnl_PDF
            // 
            this.pnl_PDF.Controls.Add(this.panel2);
            this.pnl_PDF.Controls.Add(this.panel3);
            this.pnl_PDF.Location = new System.Drawing.Point(78, 60);
            this.pnl_PDF.Name = "pnl_PDF";
            this.pnl_PDF.Size = new System.Drawing.Size(682, 111);
            this.pnl_PDF.TabIndex = 151;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdb_not_embed);
            this.panel2.Controls.Add(this.rdb_embed);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Location = new System.Drawing.Point(3, 62);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(673, 30);
            this.panel2.TabIndex = 143;
            // 
            // rdb_not_embed
            // 
            this.rdb_not_embed.AutoSize = true;
            this.rdb_not_embed.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdb_not_embed.Location = new System.Drawing.Point(322, 4);
            this.rdb_not_embed.Name = "rdb_not_embed";
            this.rdb_not_embed.Size = new System.Drawing.Size(258, 21);
            this.rdb_not_embed.TabIndex = 132;
            this.rdb_not_embed.Text = "Save Attachments in Separated Folder";
            this.rdb_not_embed.UseVisualStyleBackColor = true;
            // 
            // rdb_embed
            // 
            this.rdb_embed.AutoSize = true;
            this.rdb_embed.Checked = true;
            this.rdb_embed.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdb_embed.Location = new System.Drawing.Point(116, 4);
            this.rdb_embed.Name = "rdb_embed";
            this.rdb_embed.Size = new System.Drawing.Size(197, 21);
            this.rdb_embed.TabIndex = 131;
            this.rdb_embed.TabStop = true;
            this.rdb_embed.Text = "Embed Attachments in PDF ";
            this.rdb_embed.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(7, 4);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(93, 17);
            this.label9.TabIndex = 130;
            this.label9.Text = "Attachments :";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rdb_multiple_pdf);
            this.panel3.Controls.Add(this.label11);
            this.panel3.Controls.Add(this.rdb_single_pdf);
            this.panel3.Location = new System.Drawing.Point(4, 15);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(672, 30);
            this.panel3.TabIndex = 142;
            // 
            // rdb_multiple_pdf
            // 
            this.rdb_multiple_pdf.Checked = true;
            this.rdb_multiple_pdf.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdb_multiple_pdf.Location = new System.Drawing.Point(116, 4);
            this.rdb_multiple_pdf.Name = "rdb_multiple_pdf";
            this.rdb_multiple_pdf.Size = new System.Drawing.Size(272, 21);
            this.rdb_multiple_pdf.TabIndex = 129;
            this.rdb_multiple_pdf.TabStop = true;
            this.rdb_multiple_pdf.Text = "Save Separated PDF Files for each emails";
            this.rdb_multiple_pdf.UseVisualStyleBackColor = true;
            this.rdb_multiple_pdf.CheckedChanged += new System.EventHandler(this.rdb_multiple_pdf_CheckedChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(7, 6);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(83, 17);
            this.label11.TabIndex = 128;
            this.label11.Text = "Saving PDF :";
            // 
            // rdb_single_pdf
            // 
            this.rdb_single_pdf.AutoSize = true;
            this.rdb_single_pdf.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdb_single_pdf.Location = new System.Drawing.Point(411, 4);
            this.rdb_single_pdf.Name = "rdb_single_pdf";
            this.rdb_single_pdf.Size = new System.Drawing.Size(198, 21);
            this.rdb_single_pdf.TabIndex = 130;
            this.rdb_single_pdf.Text = "Save All Emails in Single PDF";
            this.rdb_single_pdf.UseVisualStyleBackColor = true;
            this.rdb_single_pdf.CheckedChanged += new System.EventHandler(this.rdb_single_pdf_CheckedChanged);
            // 
            // pnl_office
            // 
            this.pnl_office.Controls.Add(this.txt_Pass);
            this.pnl_office.Controls.Add(this.label4);
            this.pnl_office.Controls.Add(this.label5);
            this.pnl_office.Controls.Add(this.label6);
            this.pnl_office.Controls.Add(this.txt_Id);
            this.pnl_office.Location = new System.Drawing.Point(78, 62);
            this.pnl_office.Name = "pnl_office";
            this.pnl_office.Size = new System.Drawing.Size(307, 109);
            this.pnl_office.TabIndex = 150;
            // 
            // txt_Pass
            // 
            this.txt_Pass.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Pass.Location = new System.Drawing.Point(91, 72);
            this.txt_Pass.Name = "txt_Pass";
            this.txt_Pass.PasswordChar = '*';
            this.txt_Pass.Size = new System.Drawing.Size(200, 21);
            this.txt_Pass.TabIndex = 122;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(4, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(261, 17);
            this.label4.TabIndex = 118;
            this.label4.Text = "Please put Office 365 Login details below :";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(21, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 17);
            this.label5.TabIndex = 119;
            this.label5.Text = "Login Id :";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(21, 74);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(73, 17);
            this.label6.TabIndex = 120;
            this.label6.Text = "Password :";
            // 
            // txt_Id
            // 
            this.txt_Id.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Id.Location = new System.Drawing.Point(91, 33);
            this.txt_Id.Name = "txt_Id";
            this.txt_Id.Size = new System.Drawing.Size(200, 21);
            this.txt_Id.TabIndex = 121;
            // 
            // btn_Convert
            // 
            this.btn_Convert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_Convert.FlatAppearance.BorderSize = 0;
            this.btn_Convert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Convert.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Convert.Location = new System.Drawing.Point(299, 290);
            this.btn_Convert.Name = "btn_Convert";
            this.btn_Convert.Size = new System.Drawing.Size(116, 34);
            this.btn_Convert.TabIndex = 148;
            this.btn_Convert.Text = "Convert";
            this.btn_Convert.UseVisualStyleBackColor = false;
            this.btn_Convert.Click += new System.EventHandler(this.btn_Convert_Click_1);
            // 
            // btn_Browse
            // 
            this.btn_Browse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_Browse.FlatAppearance.BorderSize = 0;
            this.btn_Browse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Browse.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Browse.Location = new System.Drawing.Point(593, 242);
            this.btn_Browse.Name = "btn_Browse";
            this.btn_Browse.Size = new System.Drawing.Size(88, 29);
            this.btn_Browse.TabIndex = 147;
            this.btn_Browse.Text = "Browse";
            this.btn_Browse.UseVisualStyleBackColor = false;
            this.btn_Browse.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // txt_DesPath
            // 
            this.txt_DesPath.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_DesPath.Location = new System.Drawing.Point(170, 243);
            this.txt_DesPath.Multiline = true;
            this.txt_DesPath.Name = "txt_DesPath";
            this.txt_DesPath.ReadOnly = true;
            this.txt_DesPath.Size = new System.Drawing.Size(391, 27);
            this.txt_DesPath.TabIndex = 146;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(30, 244);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(134, 20);
            this.label2.TabIndex = 145;
            this.label2.Text = "Destination Path :";
            // 
            // cmb_FileOption
            // 
            this.cmb_FileOption.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.cmb_FileOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_FileOption.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_FileOption.FormattingEnabled = true;
            this.cmb_FileOption.Location = new System.Drawing.Point(203, 190);
            this.cmb_FileOption.Name = "cmb_FileOption";
            this.cmb_FileOption.Size = new System.Drawing.Size(358, 23);
            this.cmb_FileOption.TabIndex = 144;
            this.cmb_FileOption.SelectedIndexChanged += new System.EventHandler(this.cmb_FileOption_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(30, 189);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 20);
            this.label1.TabIndex = 143;
            this.label1.Text = "File Naming Options :";
            // 
            // Form_saving
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(775, 351);
            this.Controls.Add(this.pnl_PST);
            this.Controls.Add(this.pnl_PDF);
            this.Controls.Add(this.pnl_office);
            this.Controls.Add(this.btn_Convert);
            this.Controls.Add(this.btn_Browse);
            this.Controls.Add(this.txt_DesPath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmb_FileOption);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmb_SaveOption);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_saving";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BelvoTo MSG Export";
            this.Load += new System.EventHandler(this.Form_saving_Load);
            this.pnl_PST.ResumeLayout(false);
            this.pnl_PST.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_updwn)).EndInit();
            this.pnl_PDF.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnl_office.ResumeLayout(false);
            this.pnl_office.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmb_SaveOption;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnl_PST;
        private System.Windows.Forms.ComboBox cmb_size;
        private System.Windows.Forms.CheckBox chk_pst;
        private System.Windows.Forms.NumericUpDown num_updwn;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel pnl_PDF;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rdb_not_embed;
        private System.Windows.Forms.RadioButton rdb_embed;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rdb_multiple_pdf;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.RadioButton rdb_single_pdf;
        private System.Windows.Forms.Panel pnl_office;
        internal System.Windows.Forms.TextBox txt_Pass;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        internal System.Windows.Forms.TextBox txt_Id;
        private System.Windows.Forms.Button btn_Convert;
        private System.Windows.Forms.Button btn_Browse;
        private System.Windows.Forms.TextBox txt_DesPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmb_FileOption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.CheckBox chkb_separate;
    }
}
