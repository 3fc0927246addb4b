using Octokit;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;

namespace KommDM_App.Dialoge
{
    /// <summary>
    /// Lists the files of the new branch so that the old versions of the schemas, which the
    /// export's commit keeps, can be ticked and removed in one commit.
    /// </summary>
    public class DeleteDialog : Form
    {
        GitHubClient client;
        string user;
        string repositoryName;
        Reference master;
        Reference branch;
        string branchName;

        public DeleteDialog(GitHubClient client, string user, string repositoryName, Reference master, Reference branch, string branchName)
        {
            this.client = client;
            this.user = user;
            this.repositoryName = repositoryName;
            this.master = master;
            this.branch = branch;
            this.branchName = branchName;

            InitializeComponent();
            this.branchLabel.Text = branchName;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Reads the branch head afresh, since the branch reference handed in is the head from
        /// before the export's commit, and lists every file of its tree.
        /// </summary>
        private async Task fillFilesCheckedListBox()
        {
            Reference head = await client.Git.Reference.Get(user, repositoryName, "heads/" + branchName);
            Commit latestCommit = await client.Git.Commit.Get(user, repositoryName, head.Object.Sha);
            TreeResponse tree = await client.Git.Tree.GetRecursive(user, repositoryName, latestCommit.Tree.Sha);

            filesCheckedListBox.Items.Clear();
            foreach (TreeItem item in tree.Tree)
            {
                if (item.Type.Value == TreeType.Blob)
                {
                    filesCheckedListBox.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Commits a tree of every listed file but the ticked ones, without a base tree, so the
        /// ticked files are gone from the branch.
        /// </summary>
        private async void deleteButton_Click(object sender, EventArgs e)
        {
            if (filesCheckedListBox.CheckedItems.Count == 0)
            {
                return;
            }
            try
            {
                NewTree nt = new NewTree();
                foreach (TreeItem item in filesCheckedListBox.Items)
                {
                    if (!filesCheckedListBox.CheckedItems.Contains(item))
                    {
                        nt.Tree.Add(new NewTreeItem { Mode = item.Mode, Type = TreeType.Blob, Path = item.Path, Sha = item.Sha });
                    }
                }

                TreeResponse newTree = await client.Git.Tree.Create(user, repositoryName, nt);
                Reference head = await client.Git.Reference.Get(user, repositoryName, "heads/" + branchName);
                NewCommit newCommit = new NewCommit("Delete old files", newTree.Sha, head.Object.Sha);
                Commit commit = await client.Git.Commit.Create(user, repositoryName, newCommit);
                await client.Git.Reference.Update(user, repositoryName, "heads/" + branchName, new ReferenceUpdate(commit.Sha));

                await fillFilesCheckedListBox();
            }
            catch (Exception err)
            {
                MessageBox.Show("Error: " + err.Message);
            }
        }

        private async void DeleteDialog_Load(object sender, EventArgs e)
        {
            this.BackColor = Color.White;
            this.deleteButton.BackColor = Color.FromArgb(0, 55, 129);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.filesCheckedListBox.ForeColor = Color.FromArgb(0, 55, 129);
            this.ForeColor = Color.FromArgb(0, 55, 129);

            try
            {
                await fillFilesCheckedListBox();
            }
            catch (Exception err)
            {
                MessageBox.Show("Error: " + err.Message);
            }
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.branchLabel = new System.Windows.Forms.Label();
            this.filesCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.deleteButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::KommDM_App.Properties.Resources.delete_docs;
            this.pictureBox2.Location = new System.Drawing.Point(12, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(100, 50);
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::KommDM_App.Properties.Resources.logo;
            this.pictureBox1.Location = new System.Drawing.Point(526, 9);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(65, 65);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::KommDM_App.Properties.Resources.git_branch;
            this.pictureBox3.Location = new System.Drawing.Point(133, 62);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(40, 30);
            this.pictureBox3.TabIndex = 5;
            this.pictureBox3.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(248, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "DELETE FILES";
            // 
            // branchLabel
            // 
            this.branchLabel.AutoSize = true;
            this.branchLabel.Location = new System.Drawing.Point(179, 70);
            this.branchLabel.Name = "branchLabel";
            this.branchLabel.Size = new System.Drawing.Size(49, 17);
            this.branchLabel.TabIndex = 6;
            this.branchLabel.Text = "branch";
            // 
            // filesCheckedListBox
            // 
            this.filesCheckedListBox.CheckOnClick = true;
            this.filesCheckedListBox.DisplayMember = "Path";
            this.filesCheckedListBox.FormattingEnabled = true;
            this.filesCheckedListBox.Location = new System.Drawing.Point(133, 100);
            this.filesCheckedListBox.Name = "filesCheckedListBox";
            this.filesCheckedListBox.Size = new System.Drawing.Size(374, 140);
            this.filesCheckedListBox.TabIndex = 0;
            // 
            // deleteButton
            // 
            this.deleteButton.BackColor = System.Drawing.Color.White;
            this.deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.deleteButton.ForeColor = System.Drawing.SystemColors.Window;
            this.deleteButton.Location = new System.Drawing.Point(488, 248);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(100, 40);
            this.deleteButton.TabIndex = 1;
            this.deleteButton.Text = "DELETE";
            this.deleteButton.UseVisualStyleBackColor = false;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // DeleteDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.filesCheckedListBox);
            this.Controls.Add(this.branchLabel);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Name = "DeleteDialog";
            this.Text = "KommDM - Tool";
            this.Load += new System.EventHandler(this.DeleteDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private Label label1;
        private Label branchLabel;
        private CheckedListBox filesCheckedListBox;
        private Button deleteButton;
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
