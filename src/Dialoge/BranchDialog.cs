/*
 * A form that collects a repository, branch name, commit message and folder, then passes them
 * together with the credentials given to its constructor to GitHubController.createBranchAsync.
 * The constructor stores the credentials, builds the controls and then fills the folder box from
 * the saved settings. Callers fill the user label and the repository list through SetTextForUser
 * and FillReposCombobox before the dialog is used. The getters read the control texts only when
 * the button is clicked, so the values sent are whatever is on screen at that moment.
 */
using KommDM_App.Properties;
using Octokit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;

namespace KommDM_App.Dialoge
{
    public class BranchDialog : Form
    {
        /// <summary>
        /// Copy of the saved output directory; only loadPropValues writes it, and later edits to
        /// the folder box do not change it.
        /// </summary>
        private string outputDir = "";
        /// <summary>
        /// pwd, token, ghe and orga are kept only to be handed unchanged to createBranchAsync on
        /// each click.
        /// </summary>
        public BranchDialog(string pwd, string token, string ghe, string orga)
        {
            this.pwd = pwd;
            this.token = token;
            this.ghe = ghe;
            this.orga = orga;
            InitializeComponent();
            // Must run after InitializeComponent, because it writes to directoryTextbox, which
            // does not exist before then.
            loadPropValues();
            StartPosition = FormStartPosition.CenterScreen;
        }

        private void loadPropValues()
        {
            outputDir = Settings.Default.outputDirectory;
            setOutputDirectory(outputDir);
        }
        /// <summary>
        /// The parameter hides the field of the same name; only the textbox is set, and neither the
        /// field nor the settings change.
        /// </summary>
        private void setOutputDirectory(string outputDir)
        {
            directoryTextbox.Text = outputDir;
        }

        /// <summary>
        /// async void lets the form stay responsive while the call is awaited; the repository name
        /// comes from GetItemText, which uses the DisplayMember "Name" set in FillReposCombobox.
        /// </summary>
        private async void createBranchButton_Click(object sender, EventArgs e)
        {

            // Shows the loading animation while the export runs; createBranchAsync reports its
            // own errors.
            pictureBox7.Visible = true;
            await GitHubController.createBranchAsync(getUserName(), pwd, reposCombobox.GetItemText(reposCombobox.SelectedItem), getBranchName(), getDirectory(), getCommitMessage(), ghe, token, orga);
            pictureBox7.Visible = false;

        }

        private void searchFilesButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            string path = getDirectory();
            // Cancelling the folder dialog keeps the folder box as it was.
            if (fbd.ShowDialog() == DialogResult.OK)
                path = fbd.SelectedPath;
            setDirectory(path);
        }

        /// <summary>
        /// Runs after InitializeComponent and overrides designer colours, such as the red
        /// repository box text and the transparent export button background, with the blue and
        /// white used here.
        /// </summary>
        private void BranchDialog_Load(object sender, EventArgs e)
        {

            this.BackColor = Color.White;
            this.createBranchButton.BackColor = Color.FromArgb(0, 55, 129);
            this.reposCombobox.ForeColor = Color.FromArgb(0, 55, 129);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.branchTextbox.ForeColor = Color.FromArgb(0, 55, 129);
            this.commitMessageTextbox.ForeColor = Color.FromArgb(0, 55, 129);
            this.directoryTextbox.ForeColor = Color.FromArgb(0, 55, 129);
            this.ForeColor = Color.FromArgb(0, 55, 129);
        }

        public void SetTextForUser(string myText)
        {
            userID.Text = myText;
        }
        /// <summary>
        /// Keeps only each repository's name, so the combobox binds to plain objects with a Name
        /// property for both display and value; DropDownList stops free typing, so only a listed
        /// name can be chosen.
        /// </summary>
        public void FillReposCombobox(IReadOnlyList<Repository> repos)
        {
            List<SimpleRepository> source = new List<SimpleRepository>();

            foreach (var repository in repos)
            {
                source.Add(new SimpleRepository() { Name = repository.Name });

            }
            reposCombobox.DataSource = source;
            reposCombobox.DisplayMember = "Name";
            reposCombobox.ValueMember = "Name";

            reposCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        }
        public void FillBranchesCombobox(string branches)
        {


        }
        //Getters

        public string getBranchName()
        {
            return branchTextbox.Text;
        }

        /// <summary>
        /// Until SetTextForUser is called this returns the designer text "userID".
        /// </summary>
        public string getUserName()
        {
            return userID.Text;
        }

        public string getDirectory()
        {
            return directoryTextbox.Text;
        }

        /// <summary>
        /// The folder picker writes its result here; it has the same effect as setOutputDirectory.
        /// </summary>
        public void setDirectory(string text)
        {
            directoryTextbox.Text = text;
        }
        public string getCommitMessage()
        {
            return commitMessageTextbox.Text;
        }

        private string pwd, token, ghe, orga;
        private Label userID;
        private Button createBranchButton;
        private ComboBox reposCombobox;
        private TextBox branchTextbox;
        private TextBox commitMessageTextbox;
        private TextBox directoryTextbox;
        private Button searchFilesButton;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private Label label1;
        /// <summary>
        /// Loading animation, hidden by the designer and shown only while the export call is
        /// awaited.
        /// </summary>
        private PictureBox pictureBox7;
        private PictureBox pictureBox8;
        /// <summary>
        /// Gives the combobox a Name property to bind DisplayMember and ValueMember to.
        /// </summary>
        public class SimpleRepository
        {
            public string Name { get; set; }

            public SimpleRepository()
            {
            }
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Designer-style disposal: the components container is released only on an explicit
        /// Dispose, then the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.userID = new System.Windows.Forms.Label();
            this.createBranchButton = new System.Windows.Forms.Button();
            this.reposCombobox = new System.Windows.Forms.ComboBox();
            this.branchTextbox = new System.Windows.Forms.TextBox();
            this.commitMessageTextbox = new System.Windows.Forms.TextBox();
            this.directoryTextbox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.searchFilesButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // userID
            // 
            this.userID.AutoSize = true;
            this.userID.Location = new System.Drawing.Point(246, 62);
            this.userID.Name = "userID";
            this.userID.Size = new System.Drawing.Size(49, 17);
            this.userID.TabIndex = 1;
            this.userID.Text = "userID";
            // 
            // createBranchButton
            // 
            this.createBranchButton.BackColor = System.Drawing.Color.Transparent;
            this.createBranchButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.createBranchButton.ForeColor = System.Drawing.Color.White;
            this.createBranchButton.Location = new System.Drawing.Point(488, 248);
            this.createBranchButton.Name = "createBranchButton";
            this.createBranchButton.Size = new System.Drawing.Size(100, 40);
            this.createBranchButton.TabIndex = 5;
            this.createBranchButton.Text = "EXPORT";
            this.createBranchButton.UseVisualStyleBackColor = false;
            this.createBranchButton.Click += new System.EventHandler(this.createBranchButton_Click);
            // 
            // reposCombobox
            // 
            this.reposCombobox.BackColor = System.Drawing.Color.White;
            this.reposCombobox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.reposCombobox.ForeColor = System.Drawing.Color.Red;
            this.reposCombobox.FormattingEnabled = true;
            this.reposCombobox.Location = new System.Drawing.Point(246, 88);
            this.reposCombobox.Name = "reposCombobox";
            this.reposCombobox.Size = new System.Drawing.Size(174, 24);
            this.reposCombobox.TabIndex = 6;
            // 
            // branchTextbox
            // 
            this.branchTextbox.Location = new System.Drawing.Point(246, 130);
            this.branchTextbox.Name = "branchTextbox";
            this.branchTextbox.Size = new System.Drawing.Size(174, 22);
            this.branchTextbox.TabIndex = 7;
            // 
            // commitMessageTextbox
            // 
            this.commitMessageTextbox.Location = new System.Drawing.Point(246, 166);
            this.commitMessageTextbox.Name = "commitMessageTextbox";
            this.commitMessageTextbox.Size = new System.Drawing.Size(174, 22);
            this.commitMessageTextbox.TabIndex = 9;
            // 
            // directoryTextbox
            // 
            this.directoryTextbox.Location = new System.Drawing.Point(186, 202);
            this.directoryTextbox.Name = "directoryTextbox";
            this.directoryTextbox.Size = new System.Drawing.Size(271, 22);
            this.directoryTextbox.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(194, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(239, 17);
            this.label1.TabIndex = 23;
            this.label1.Text = "CREATE BRANCH AND COMMIT";
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = global::KommDM_App.Properties.Resources.repo;
            this.pictureBox8.Location = new System.Drawing.Point(200, 85);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(40, 31);
            this.pictureBox8.TabIndex = 25;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = global::KommDM_App.Properties.Resources.ajax_loader;
            this.pictureBox7.Location = new System.Drawing.Point(297, 239);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(51, 44);
            this.pictureBox7.TabIndex = 24;
            this.pictureBox7.TabStop = false;
            this.pictureBox7.Visible = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = global::KommDM_App.Properties.Resources.files;
            this.pictureBox6.Location = new System.Drawing.Point(140, 194);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(40, 30);
            this.pictureBox6.TabIndex = 22;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::KommDM_App.Properties.Resources.message;
            this.pictureBox5.Location = new System.Drawing.Point(200, 158);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(40, 30);
            this.pictureBox5.TabIndex = 21;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::KommDM_App.Properties.Resources.git_branch;
            this.pictureBox4.Location = new System.Drawing.Point(200, 122);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(40, 30);
            this.pictureBox4.TabIndex = 20;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::KommDM_App.Properties.Resources.user;
            this.pictureBox3.Location = new System.Drawing.Point(200, 49);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(40, 30);
            this.pictureBox3.TabIndex = 19;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::KommDM_App.Properties.Resources.github_logo;
            this.pictureBox2.Location = new System.Drawing.Point(12, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(100, 83);
            this.pictureBox2.TabIndex = 18;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::KommDM_App.Properties.Resources.logo;
            this.pictureBox1.Location = new System.Drawing.Point(526, 9);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(65, 65);
            this.pictureBox1.TabIndex = 17;
            this.pictureBox1.TabStop = false;
            // 
            // searchFilesButton
            // 
            this.searchFilesButton.BackColor = System.Drawing.Color.Transparent;
            this.searchFilesButton.BackgroundImage = global::KommDM_App.Properties.Resources.open;
            this.searchFilesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.searchFilesButton.Location = new System.Drawing.Point(463, 202);
            this.searchFilesButton.Name = "searchFilesButton";
            this.searchFilesButton.Size = new System.Drawing.Size(35, 23);
            this.searchFilesButton.TabIndex = 12;
            this.searchFilesButton.UseVisualStyleBackColor = false;
            this.searchFilesButton.Click += new System.EventHandler(this.searchFilesButton_Click);
            // 
            // BranchDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.pictureBox8);
            this.Controls.Add(this.pictureBox7);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.searchFilesButton);
            this.Controls.Add(this.directoryTextbox);
            this.Controls.Add(this.commitMessageTextbox);
            this.Controls.Add(this.branchTextbox);
            this.Controls.Add(this.reposCombobox);
            this.Controls.Add(this.createBranchButton);
            this.Controls.Add(this.userID);
            this.Name = "BranchDialog";
            this.Text = "KommDM - Tool";
            this.Load += new System.EventHandler(this.BranchDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
