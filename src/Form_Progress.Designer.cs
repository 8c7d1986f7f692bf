namespace MSG_Export
{
    partial class Form_Progress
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
            this.components = new System.ComponentModel.Container();
            this.lbl_folder = new System.Windows.Forms.Label();
            this.lbl_file = new System.Windows.Forms.Label();
            this.lbl_count = new System.Windows.Forms.Label();
            this.prg_bar = new System.Windows.Forms.ProgressBar();
            this.btn_Pause = new System.Windows.Forms.Button();
            this.btn_Stop = new System.Windows.Forms.Button();
            this.tmr_progress = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbl_folder
            // 
            this.lbl_folder.AutoSize = true;
            this.lbl_folder.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lbl_folder.Location = new System.Drawing.Point(20, 20);
            this.lbl_folder.Name = "lbl_folder";
            this.lbl_folder.Text = "Folder :";
            // 
            // lbl_file
            // 
            this.lbl_file.AutoSize = true;
            this.lbl_file.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lbl_file.Location = new System.Drawing.Point(20, 48);
            this.lbl_file.Name = "lbl_file";
            this.lbl_file.Text = "File :";
            // 
            // lbl_count
            // 
            this.lbl_count.AutoSize = true;
            this.lbl_count.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lbl_count.Location = new System.Drawing.Point(20, 76);
            this.lbl_count.Name = "lbl_count";
            this.lbl_count.Text = "0 of 0";
            // 
            // prg_bar
            // 
            this.prg_bar.Location = new System.Drawing.Point(20, 104);
            this.prg_bar.Name = "prg_bar";
            this.prg_bar.Size = new System.Drawing.Size(440, 23);
            // 
            // btn_Pause
            // 
            this.btn_Pause.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_Pause.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Pause.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.btn_Pause.Location = new System.Drawing.Point(250, 142);
            this.btn_Pause.Name = "btn_Pause";
            this.btn_Pause.Size = new System.Drawing.Size(100, 32);
            this.btn_Pause.Text = "Pause";
            this.btn_Pause.UseVisualStyleBackColor = false;
            this.btn_Pause.Click += new System.EventHandler(this.btn_Pause_Click);
            // 
            // btn_Stop
            // 
            this.btn_Stop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btn_Stop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Stop.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.btn_Stop.Location = new System.Drawing.Point(360, 142);
            this.btn_Stop.Name = "btn_Stop";
            this.btn_Stop.Size = new System.Drawing.Size(100, 32);
            this.btn_Stop.Text = "Stop";
            this.btn_Stop.UseVisualStyleBackColor = false;
            this.btn_Stop.Click += new System.EventHandler(this.btn_Stop_Click);
            // 
            // tmr_progress
            // 
            this.tmr_progress.Interval = 200;
            this.tmr_progress.Tick += new System.EventHandler(this.tmr_progress_Tick);
            // 
            // Form_Progress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(480, 190);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_folder);
            this.Controls.Add(this.lbl_file);
            this.Controls.Add(this.lbl_count);
            this.Controls.Add(this.prg_bar);
            this.Controls.Add(this.btn_Pause);
            this.Controls.Add(this.btn_Stop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Form_Progress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BelvoTo MSG Export";
            this.Load += new System.EventHandler(this.Form_Progress_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_folder;
        private System.Windows.Forms.Label lbl_file;
        private System.Windows.Forms.Label lbl_count;
        private System.Windows.Forms.ProgressBar prg_bar;
        private System.Windows.Forms.Button btn_Pause;
        private System.Windows.Forms.Button btn_Stop;
        private System.Windows.Forms.Timer tmr_progress;
    }
}
