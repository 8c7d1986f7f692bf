/*
 * The main window. Browse fills a checkbox tree with a folder and its subfolders; selecting a node
 * lists its .msg files with checkboxes. Export hands the checked files, or else the checked folders
 * (each parent before its subfolders), to global_var with "\\" between the parts of each path, as
 * Conversion.cs splits them, and opens Form_saving. Load reads the licence tier from the registry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Microsoft.Win32;

namespace MSG_Export
{
    public class Form_Main : Form
    {
        private TreeView trv_folders;
        private CheckedListBox chklst_files;
        private Button btn_Browse;
        private Button btn_Export;
        private Button btn_About;
        private Label label1;
        private Label label2;
        private FolderBrowserDialog folderBrowserDialog1;

        public Form_Main()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The tier is the string value Data4 under HKCU\BelvoTo\CME; with no such key lic_type
        /// keeps its earlier value (null unless set elsewhere), and a value that is not a string
        /// also gives null through "as".
        /// </summary>
        private void Form_Main_Load(object sender, EventArgs e)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey("BelvoTo\\CME");
            if (key != null)
            {
                global_var.lic_type = key.GetValue("Data4") as string;
            }
        }

        private void btn_Browse_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "MSG Export-Select Folder";
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.LoadTree(folderBrowserDialog1.SelectedPath);
            }
        }

        /// <summary>
        /// Both lists are cleared first, so files of the previous tree can't stay listed against
        /// nodes that no longer exist.
        /// </summary>
        private void LoadTree(string folder)
        {
            trv_folders.Nodes.Clear();
            chklst_files.Items.Clear();
            AddFolder(new DirectoryInfo(folder), trv_folders.Nodes);
            trv_folders.ExpandAll();
        }

        /// <summary>
        /// Each node's Tag keeps the folder's full path, which the selection and export handlers
        /// read back; the display text is only the folder name.
        /// </summary>
        private static void AddFolder(DirectoryInfo dir, TreeNodeCollection nodes)
        {
            TreeNode node = nodes.Add(dir.Name);
            node.Tag = dir.FullName;
            foreach (DirectoryInfo sub in dir.GetDirectories())
            {
                AddFolder(sub, node.Nodes);
            }
        }

        /// <summary>
        /// Only names are listed, and only the selected folder's own .msg files, not those of its
        /// subfolders; export joins each checked name with the selected node's Tag, so this list
        /// must always belong to the selected node.
        /// </summary>
        private void trv_folders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            chklst_files.Items.Clear();
            foreach (FileInfo file in new DirectoryInfo((string)e.Node.Tag).GetFiles("*.msg"))
            {
                chklst_files.Items.Add(file.Name);
            }
        }

        /// <summary>
        /// Checking a folder checks its subfolders too.
        /// </summary>
        private void trv_folders_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting a child's Checked raises AfterCheck for that child in turn, so the change
            // runs down the whole subtree, and unchecking a folder unchecks all its subfolders as
            // well.
            foreach (TreeNode child in e.Node.Nodes)
            {
                child.Checked = e.Node.Checked;
            }
        }

        /// <summary>
        /// Walks depth first and adds a node before its children, so a checked folder A with
        /// subfolder B gives [A, A\B], parent before subfolder.
        /// </summary>
        private static void AddChecked(TreeNodeCollection nodes, List<string> paths)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                {
                    paths.Add(ToSourcePath((string)node.Tag));
                }
                AddChecked(node.Nodes, paths);
            }
        }

        private static string ToSourcePath(string path)
        {
            return path.Replace(Path.DirectorySeparatorChar, '\\');
        }

        private void btn_Export_Click(object sender, EventArgs e)
        {
            List<string> paths = new List<string>();
            TreeNode selected = trv_folders.SelectedNode;
            // Files win only when a node is selected and at least one file is checked; otherwise
            // the checked folders are used, and Selected_Node is set only in file mode.
            if (selected != null && chklst_files.CheckedItems.Count > 0)
            {
                foreach (string file in chklst_files.CheckedItems)
                {
                    paths.Add(ToSourcePath(Path.Combine((string)selected.Tag, file)));
                }
                global_var.Is_File = true;
                global_var.Selected_Node = selected.Text;
            }
            else
            {
                AddChecked(trv_folders.Nodes, paths);
                global_var.Is_File = false;
            }
            // Is_File has already been set by now, but global_var.path keeps its previous list
            // when nothing is checked.
            if (paths.Count == 0)
            {
                MessageBox.Show("Please check the folders or files to export", "BelvoTo MSG Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            global_var.path = paths;
            ShowUntilHidden(new Form_saving());
        }

        private void btn_About_Click(object sender, EventArgs e)
        {
            ShowUntilHidden(new Form_About());
        }

        /// <summary>
        /// Form_saving and Form_About hide themselves before they open the next window. Under Mono
        /// hiding a dialog doesn't end it, which would leave this window disabled: it ends here.
        /// </summary>
        private static void ShowUntilHidden(Form dialog)
        {
            // The handler also runs when the dialog first appears, with Visible true, and then
            // does nothing; setting DialogResult on a modal form is what ends ShowDialog.
            dialog.VisibleChanged += delegate
            {
                if (!dialog.Visible)
                {
                    dialog.DialogResult = DialogResult.OK;
                }
            };
            dialog.ShowDialog();
        }

        private void InitializeComponent()
        {
            this.trv_folders = new TreeView();
            this.chklst_files = new CheckedListBox();
            this.btn_Browse = new Button();
            this.btn_Export = new Button();
            this.btn_About = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Segoe UI", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Folders :";
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Segoe UI", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(330, 12);
            this.label2.Name = "label2";
            this.label2.Text = "Messages :";
            this.trv_folders.CheckBoxes = true;
            this.trv_folders.HideSelection = false;
            this.trv_folders.Location = new Point(12, 40);
            this.trv_folders.Name = "trv_folders";
            this.trv_folders.Size = new Size(300, 330);
            this.trv_folders.AfterSelect += new TreeViewEventHandler(this.trv_folders_AfterSelect);
            this.trv_folders.AfterCheck += new TreeViewEventHandler(this.trv_folders_AfterCheck);
            this.chklst_files.CheckOnClick = true;
            this.chklst_files.Location = new Point(330, 40);
            this.chklst_files.Name = "chklst_files";
            this.chklst_files.Size = new Size(430, 330);
            this.btn_Browse.BackColor = Color.FromArgb(255, 128, 0);
            this.btn_Browse.FlatStyle = FlatStyle.Flat;
            this.btn_Browse.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btn_Browse.Location = new Point(12, 385);
            this.btn_Browse.Name = "btn_Browse";
            this.btn_Browse.Size = new Size(100, 34);
            this.btn_Browse.Text = "Browse";
            this.btn_Browse.UseVisualStyleBackColor = false;
            this.btn_Browse.Click += new EventHandler(this.btn_Browse_Click);
            this.btn_Export.BackColor = Color.FromArgb(255, 128, 0);
            this.btn_Export.FlatStyle = FlatStyle.Flat;
            this.btn_Export.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btn_Export.Location = new Point(540, 385);
            this.btn_Export.Name = "btn_Export";
            this.btn_Export.Size = new Size(100, 34);
            this.btn_Export.Text = "Export";
            this.btn_Export.UseVisualStyleBackColor = false;
            this.btn_Export.Click += new EventHandler(this.btn_Export_Click);
            this.btn_About.FlatStyle = FlatStyle.Flat;
            this.btn_About.Font = new Font("Segoe UI Semibold", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btn_About.Location = new Point(660, 385);
            this.btn_About.Name = "btn_About";
            this.btn_About.Size = new Size(100, 34);
            this.btn_About.Text = "About";
            this.btn_About.Click += new EventHandler(this.btn_About_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(775, 432);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.trv_folders);
            base.Controls.Add(this.chklst_files);
            base.Controls.Add(this.btn_Browse);
            base.Controls.Add(this.btn_Export);
            base.Controls.Add(this.btn_About);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "Form_Main";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "BelvoTo MSG Export";
            base.Load += new EventHandler(this.Form_Main_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
