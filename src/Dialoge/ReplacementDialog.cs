using KommDM_App.Properties;
using Octokit;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;

namespace KommDM_App.Dialoge
{
    /// <summary>
    /// Adds the replacement text, the namespace declaration and the import to the schemas of the
    /// output directory; a ticked file is an exception and gets replacewithException.
    /// </summary>
    public class ReplacementDialog : Form
    {
        string user;
        string pwd;
        string token;
        string ghe;
        IReadOnlyList<Repository> repos;

        public ReplacementDialog(string user, string pwd, string token, string ghe, IReadOnlyList<Repository> repos)
        {
            this.user = user;
            this.pwd = pwd;
            this.token = token;
            this.ghe = ghe;
            this.repos = repos;

            InitializeComponent();
            setOutputDirectory(Settings.Default.outputDirectory);
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        public void setOutputDirectory(String text)
        {
            this.outputDirectoryTextbox.Text = text;
        }

        public string getOutputDirectory()
        {
            return outputDirectoryTextbox.Text;
        }

        /// <summary>
        /// Lists the names of the schemas directly in the directory; a folder that does not exist
        /// lists nothing.
        /// </summary>
        private void fillFilesCheckedListBox()
        {
            filesCheckedListBox.Items.Clear();
            if (Directory.Exists(getOutputDirectory()))
            {
                foreach (string file in Directory.GetFiles(getOutputDirectory(), "*.xsd"))
                {
                    filesCheckedListBox.Items.Add(Path.GetFileName(file));
                }
            }
        }

        private void outputDirectoryTextbox_TextChanged(object sender, EventArgs e)
        {
            fillFilesCheckedListBox();
        }

        private void exploreOutputButton_Click(object sender, EventArgs e)
        {
            var fbd = new FolderBrowserDialog();
            fbd.Description = "Select the directory";
            fbd.ShowNewFolderButton = false;
            DialogResult result = fbd.ShowDialog();

            if (result == DialogResult.OK)
            {
                setOutputDirectory(fbd.SelectedPath);
            }
        }

        /// <summary>
        /// Rewrites each listed file that holds the replacement text and does not yet declare the
        /// namespace; every other file is left untouched.
        /// </summary>
        private void replaceButton_Click(object sender, EventArgs e)
        {
            Settings.Default.outputDirectory = this.getOutputDirectory();
            Settings.Default.Save();

            // namespaceAtt is name=value; the value itself may hold further '=' characters.
            string[] namespaceAtt = Settings.Default.namespaceAtt.Split(new char[] { '=' }, 2);
            for (int i = 0; i < filesCheckedListBox.Items.Count; i++)
            {
                string file = Path.Combine(getOutputDirectory(), (string)filesCheckedListBox.Items[i]);
                string text = File.ReadAllText(file);
                if (!text.Contains(Settings.Default.replacementtext) || text.Contains(namespaceAtt[0]))
                {
                    continue;
                }
                string replaceWith = filesCheckedListBox.GetItemChecked(i) ? Settings.Default.replacewithException : Settings.Default.replacewith;
                text = text.Replace(Settings.Default.replacementtext, Settings.Default.replacementtext + " " + replaceWith);

                // The declaration goes into the xs:schema start tag, the import on its own line
                // right after it.
                int schemaEnd = text.IndexOf('>', text.IndexOf("<xs:schema"));
                text = text.Insert(schemaEnd + 1, Environment.NewLine + Settings.Default.importAtt + "/>");
                text = text.Insert(schemaEnd, " " + namespaceAtt[0] + "=\"" + namespaceAtt[1] + "\"");
                File.WriteAllText(file, text);
            }

            new Form1().Show();
        }

        /// <summary>
        /// Handler of the SKIP button: opens the sign-in without touching a file.
        /// </summary>
        private void skipButton_Click(object sender, EventArgs e)
        {
            new Form1().Show();
        }

        private void ReplacementDialog_Load(object sender, EventArgs e)
        {
            this.BackColor = Color.White;
            this.replaceButton.BackColor = Color.FromArgb(0, 55, 129);
            this.skipButton.BackColor = Color.FromArgb(0, 55, 129);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.outputDirectoryTextbox.ForeColor = Color.FromArgb(0, 55, 129);
            this.filesCheckedListBox.ForeColor = Color.FromArgb(0, 55, 129);
            this.ForeColor = Color.FromArgb(0, 55, 129);
            // Mono raises no TextChanged for the text set before the window exists.
            fillFilesCheckedListBox();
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
            this.outputDirectory = new System.Windows.Forms.Label();
            this.outputDirectoryTextbox = new System.Windows.Forms.TextBox();
            this.exploreOutputButton = new System.Windows.Forms.Button();
            this.filesCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.replaceButton = new System.Windows.Forms.Button();
            this.skipButton = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // outputDirectory
            // 
            this.outputDirectory.AutoSize = true;
            this.outputDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.outputDirectory.Location = new System.Drawing.Point(13, 85);
            this.outputDirectory.Name = "outputDirectory";
            this.outputDirectory.Size = new System.Drawing.Size(92, 17);
            this.outputDirectory.TabIndex = 0;
            this.outputDirectory.Text = "DIRECTORY";
            // 
            // outputDirectoryTextbox
            // 
            this.outputDirectoryTextbox.Location = new System.Drawing.Point(133, 82);
            this.outputDirectoryTextbox.Name = "outputDirectoryTextbox";
            this.outputDirectoryTextbox.Size = new System.Drawing.Size(374, 22);
            this.outputDirectoryTextbox.TabIndex = 1;
            this.outputDirectoryTextbox.TextChanged += new System.EventHandler(this.outputDirectoryTextbox_TextChanged);
            // 
            // exploreOutputButton
            // 
            this.exploreOutputButton.BackColor = System.Drawing.Color.Transparent;
            this.exploreOutputButton.BackgroundImage = global::KommDM_App.Properties.Resources.open;
            this.exploreOutputButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exploreOutputButton.ForeColor = System.Drawing.Color.White;
            this.exploreOutputButton.Location = new System.Drawing.Point(513, 81);
            this.exploreOutputButton.Name = "exploreOutputButton";
            this.exploreOutputButton.Size = new System.Drawing.Size(35, 23);
            this.exploreOutputButton.TabIndex = 2;
            this.exploreOutputButton.UseVisualStyleBackColor = false;
            this.exploreOutputButton.Click += new System.EventHandler(this.exploreOutputButton_Click);
            // 
            // filesCheckedListBox
            // 
            this.filesCheckedListBox.CheckOnClick = true;
            this.filesCheckedListBox.FormattingEnabled = true;
            this.filesCheckedListBox.Location = new System.Drawing.Point(133, 112);
            this.filesCheckedListBox.Name = "filesCheckedListBox";
            this.filesCheckedListBox.Size = new System.Drawing.Size(374, 123);
            this.filesCheckedListBox.TabIndex = 3;
            // 
            // replaceButton
            // 
            this.replaceButton.BackColor = System.Drawing.Color.White;
            this.replaceButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.replaceButton.ForeColor = System.Drawing.SystemColors.Window;
            this.replaceButton.Location = new System.Drawing.Point(488, 248);
            this.replaceButton.Name = "replaceButton";
            this.replaceButton.Size = new System.Drawing.Size(100, 40);
            this.replaceButton.TabIndex = 5;
            this.replaceButton.Text = "REPLACE";
            this.replaceButton.UseVisualStyleBackColor = false;
            this.replaceButton.Click += new System.EventHandler(this.replaceButton_Click);
            // 
            // skipButton
            // 
            this.skipButton.BackColor = System.Drawing.Color.White;
            this.skipButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.skipButton.ForeColor = System.Drawing.SystemColors.Window;
            this.skipButton.Location = new System.Drawing.Point(382, 248);
            this.skipButton.Name = "skipButton";
            this.skipButton.Size = new System.Drawing.Size(100, 40);
            this.skipButton.TabIndex = 4;
            this.skipButton.Text = "SKIP";
            this.skipButton.UseVisualStyleBackColor = false;
            this.skipButton.Click += new System.EventHandler(this.skipButton_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::KommDM_App.Properties.Resources.replace;
            this.pictureBox2.Location = new System.Drawing.Point(12, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(100, 50);
            this.pictureBox2.TabIndex = 7;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::KommDM_App.Properties.Resources.logo;
            this.pictureBox1.Location = new System.Drawing.Point(526, 9);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(65, 65);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(240, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "REPLACE TEXT";
            // 
            // ReplacementDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.skipButton);
            this.Controls.Add(this.replaceButton);
            this.Controls.Add(this.filesCheckedListBox);
            this.Controls.Add(this.exploreOutputButton);
            this.Controls.Add(this.outputDirectoryTextbox);
            this.Controls.Add(this.outputDirectory);
            this.Name = "ReplacementDialog";
            this.Text = "KommDM - Tool";
            this.Load += new System.EventHandler(this.ReplacementDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label outputDirectory;
        private TextBox outputDirectoryTextbox;
        private Button exploreOutputButton;
        private CheckedListBox filesCheckedListBox;
        private Button replaceButton;
        private Button skipButton;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Label label1;
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
