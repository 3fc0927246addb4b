/*
 * Windows form that collects a reference, a generated and an output directory plus a sorter jar
 * path, prefilled from saved application settings. The text boxes are the only place these paths
 * are held, and the get and set methods read and write them directly. SORT saves all four values
 * back to settings, runs the jar with java as a blocking child process and then opens a
 * ReplacementDialog. SKIP opens the same dialog without saving or sorting. The browse buttons fill
 * each text box from a folder or file picker, and a cancelled picker changes nothing.
 */
using KommDM_App.Properties;
using Octokit;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;

namespace KommDM_App.Dialoge
{
    public class SorterForm : Form
    {
        /// <summary>
        /// These five values are stored only so they can be passed on unchanged to each
        /// ReplacementDialog this form opens.
        /// </summary>
        String user;
        string pwd;
        string token;
        string ghe;
        IReadOnlyList<Repository> repos;

        string javaDir;

        public SorterForm(string user, string pwd, string token, string ghe, IReadOnlyList<Repository> repos)
        {
            this.user = user;
            this.pwd = pwd;
            this.token = token;
            this.ghe = ghe;
            this.repos = repos;


            // InitializeComponent must run before loadPropValues, because the setters write into
            // text boxes it creates and would hit null controls otherwise.
            InitializeComponent();
            loadPropValues();
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Copies the persisted settings into the text boxes. Edits the user makes are written back
        /// only when SORT is clicked.
        /// </summary>
        private void loadPropValues()
        {
            setGenDirectory(Settings.Default.genDirectory);
            setRefDirectory(Settings.Default.refDirectory);
            setOutputDirectory(Settings.Default.outputDirectory);
            setJavaSorterDirectory(Settings.Default.javasorterDirectory);
        }
        public void setGenDirectory(String text)
        {
            this.generatedDirectoryTextbox.Text = text;
            
        }
        public void setRefDirectory(String text)
        {
            this.referenceDirectoryTextbox.Text = text;
        }
        public void setOutputDirectory(String text)
        {
            this.outputDirectoryTextbox.Text = text;
        }
        public void setJavaSorterDirectory(String text)
        {
            this.javasorterDirectoryTextbox.Text = text;
        }

        public string getGenDirectory()
        {
            return generatedDirectoryTextbox.Text;
        }

        public string getRefDirectory()
        {
            return referenceDirectoryTextbox.Text;
        }

        public string getOutputDirectory()
        {
            return outputDirectoryTextbox.Text;
        }

        public string getJavaSorterDirectory()
        {
            return javasorterDirectoryTextbox.Text;
        }

        private static string quoteArgument(string value)
        {
            // Strips embedded double quotes before wrapping, so a path containing one cannot end
            // the quoted argument early, and doubles trailing backslashes, so the last one does not
            // escape the closing quote. A null value becomes "" (two quote characters).
            string argument = (value ?? "").Replace("\"", "");
            // Example: the path C:\out\ has one trailing backslash, so it becomes "C:\out\\" with
            // surrounding quotes.
            return "\"" + argument + new string('\\', argument.Length - argument.TrimEnd('\\').Length) + "\"";
        }

        private void executeJavaSorter()
        {
            var process = new Process();
            var startInfo = new ProcessStartInfo();
            startInfo.FileName = "java";
            // Builds the command java -jar <jar> -ref <reference> -src <generated> -out <output>.
            // The generated directory is the one passed as -src.
            startInfo.Arguments = "-jar " + quoteArgument(this.getJavaSorterDirectory()) + " -ref " + quoteArgument(getRefDirectory()) + " -src " + quoteArgument(getGenDirectory()) + " -out " + quoteArgument(getOutputDirectory());
            // Echoes the full argument string to the console so the exact command can be checked.
            Console.WriteLine(startInfo.Arguments);
            process.StartInfo = startInfo;
            // Waits for the sorter to exit, so the next dialog only opens once it has written the
            // output; the exit code is not checked.
            process.Start();
            process.WaitForExit();
            process.Dispose();
        }

        private void sorterButton_Click(object sender, EventArgs e)
        {
            // Settings are saved before the sorter runs, so the chosen paths persist even if the
            // run throws.
            Settings.Default.genDirectory = this.getGenDirectory();
            Settings.Default.refDirectory = this.getRefDirectory();
            Settings.Default.outputDirectory = this.getOutputDirectory();
            Settings.Default.javasorterDirectory = this.getJavaSorterDirectory();
            Settings.Default.Save();

            try{
                // Exceptions from starting or waiting on the process, such as java not being
                // found, are shown to the user and the flow continues.
                this.executeJavaSorter();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // The dialog opens whether or not sorting succeeded. Show is non-modal, so this form
            // stays open behind it.
            ReplacementDialog replacementDialog = new ReplacementDialog(user, pwd, token, ghe, repos);
            replacementDialog.Show();
        }

        private void exploreGenDirButton_Click(object sender, EventArgs e)
        {
            // Folder picker without a new-folder button. Any result other than OK leaves the text
            // box as it was.
            var fbd = new FolderBrowserDialog();
            fbd.Description = "Select the directory";
            fbd.ShowNewFolderButton = false;
            DialogResult result = fbd.ShowDialog();

            if (result == DialogResult.OK)
            {
                setGenDirectory(fbd.SelectedPath);
            }
        }

        /// <summary>
        /// Same picker flow as the generated-directory button, but it fills the reference text box.
        /// </summary>
        private void exploreRefDirButton_Click(object sender, EventArgs e)
        {
            var fbd = new FolderBrowserDialog();
            fbd.Description = "Select the directory";
            fbd.ShowNewFolderButton = false;
            DialogResult result = fbd.ShowDialog();

            if (result == DialogResult.OK)
            {
                setRefDirectory(fbd.SelectedPath);
            }
        }

        /// <summary>
        /// Same picker flow, filling the output text box.
        /// </summary>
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

        private void exploreJavaSorterDirButton_Click(object sender, EventArgs e)
        {
            // FilterIndex is 1-based, so 2 preselects "All files" rather than the jar filter.
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Multiselect = false,
                InitialDirectory = @"C:\",
                Filter = "jar files (*.jar)|*.jar|All files (*.*)|*.*",
                FilterIndex = 2,
                RestoreDirectory = true,

            };
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string fileURI = openFileDialog.FileName;
                    this.javaDir = fileURI;
                    this.setJavaSorterDirectory(fileURI);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Runs after InitializeComponent and overrides its colours. Both buttons get a dark blue
        /// background behind their designer-set white text, and FixedSingle stops the window from
        /// being resized.
        /// </summary>
        private void SorterForm_Load(object sender, EventArgs e)
        {
            this.BackColor = Color.White;
            this.sorterButton.BackColor = Color.FromArgb(0, 55, 129);
            this.skipButton.BackColor = Color.FromArgb(0, 55, 129);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.generatedDirectoryTextbox.ForeColor = Color.FromArgb(0, 55, 129);
            this.referenceDirectoryTextbox.ForeColor = Color.FromArgb(0, 55, 129);
            this.outputDirectoryTextbox.ForeColor = Color.FromArgb(0, 55, 129);
            this.javasorterDirectoryTextbox.ForeColor = Color.FromArgb(0, 55, 129);
            this.ForeColor = Color.FromArgb(0, 55, 129);
           
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Leaves settings unsaved and does not run the sorter.
        /// </summary>
        private void skipButton_Click(object sender, EventArgs e)
        {
            ReplacementDialog replacementDialog = new ReplacementDialog(user, pwd, token, ghe, repos);
            replacementDialog.Show();
            
        }





        #region Windows Form Designer generated code

        /// <summary>
        /// The components container is disposed here, together with the ImageList it owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for a 600x300 client area with label, text box and browse button rows at
        /// heights 107 to 193. It also attaches every click handler and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.referenceDirectory = new System.Windows.Forms.Label();
            this.generatedDirectory = new System.Windows.Forms.Label();
            this.outputDirectory = new System.Windows.Forms.Label();
            this.referenceDirectoryTextbox = new System.Windows.Forms.TextBox();
            this.generatedDirectoryTextbox = new System.Windows.Forms.TextBox();
            this.outputDirectoryTextbox = new System.Windows.Forms.TextBox();
            this.sorterButton = new System.Windows.Forms.Button();
            this.javaSorterLabel = new System.Windows.Forms.Label();
            this.javasorterDirectoryTextbox = new System.Windows.Forms.TextBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.exploreJavaSorterDirButton = new System.Windows.Forms.Button();
            this.exploreOutputButton = new System.Windows.Forms.Button();
            this.exploreGenDirButton = new System.Windows.Forms.Button();
            this.exploreRefDirButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.skipButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // referenceDirectory
            // 
            this.referenceDirectory.AutoSize = true;
            this.referenceDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.referenceDirectory.Location = new System.Drawing.Point(13, 109);
            this.referenceDirectory.Name = "referenceDirectory";
            this.referenceDirectory.Size = new System.Drawing.Size(100, 17);
            this.referenceDirectory.TabIndex = 0;
            this.referenceDirectory.Text = "REFERENCE";
            // 
            // generatedDirectory
            // 
            this.generatedDirectory.AutoSize = true;
            this.generatedDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.generatedDirectory.Location = new System.Drawing.Point(13, 135);
            this.generatedDirectory.Name = "generatedDirectory";
            this.generatedDirectory.Size = new System.Drawing.Size(103, 17);
            this.generatedDirectory.TabIndex = 1;
            this.generatedDirectory.Text = "GENERATED";
            // 
            // outputDirectory
            // 
            this.outputDirectory.AutoSize = true;
            this.outputDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.outputDirectory.Location = new System.Drawing.Point(13, 167);
            this.outputDirectory.Name = "outputDirectory";
            this.outputDirectory.Size = new System.Drawing.Size(72, 17);
            this.outputDirectory.TabIndex = 2;
            this.outputDirectory.Text = "OUTPUT";
            // 
            // referenceDirectoryTextbox
            // 
            this.referenceDirectoryTextbox.Location = new System.Drawing.Point(133, 107);
            this.referenceDirectoryTextbox.Name = "referenceDirectoryTextbox";
            this.referenceDirectoryTextbox.Size = new System.Drawing.Size(374, 22);
            this.referenceDirectoryTextbox.TabIndex = 3;
            // 
            // generatedDirectoryTextbox
            // 
            this.generatedDirectoryTextbox.Location = new System.Drawing.Point(133, 135);
            this.generatedDirectoryTextbox.Name = "generatedDirectoryTextbox";
            this.generatedDirectoryTextbox.Size = new System.Drawing.Size(374, 22);
            this.generatedDirectoryTextbox.TabIndex = 4;
            // 
            // outputDirectoryTextbox
            // 
            this.outputDirectoryTextbox.Location = new System.Drawing.Point(133, 164);
            this.outputDirectoryTextbox.Name = "outputDirectoryTextbox";
            this.outputDirectoryTextbox.Size = new System.Drawing.Size(374, 22);
            this.outputDirectoryTextbox.TabIndex = 5;
            // 
            // sorterButton
            // 
            this.sorterButton.BackColor = System.Drawing.Color.White;
            this.sorterButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sorterButton.ForeColor = System.Drawing.SystemColors.Window;
            this.sorterButton.Location = new System.Drawing.Point(488, 248);
            this.sorterButton.Name = "sorterButton";
            this.sorterButton.Size = new System.Drawing.Size(100, 40);
            this.sorterButton.TabIndex = 9;
            this.sorterButton.Text = "SORT";
            this.sorterButton.UseVisualStyleBackColor = false;
            this.sorterButton.Click += new System.EventHandler(this.sorterButton_Click);
            // 
            // javaSorterLabel
            // 
            this.javaSorterLabel.AutoSize = true;
            this.javaSorterLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.javaSorterLabel.Location = new System.Drawing.Point(13, 196);
            this.javaSorterLabel.Name = "javaSorterLabel";
            this.javaSorterLabel.Size = new System.Drawing.Size(72, 17);
            this.javaSorterLabel.TabIndex = 10;
            this.javaSorterLabel.Text = "SORTER";
            // 
            // javasorterDirectoryTextbox
            // 
            this.javasorterDirectoryTextbox.Location = new System.Drawing.Point(133, 193);
            this.javasorterDirectoryTextbox.Name = "javasorterDirectoryTextbox";
            this.javasorterDirectoryTextbox.Size = new System.Drawing.Size(374, 22);
            this.javasorterDirectoryTextbox.TabIndex = 11;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::KommDM_App.Properties.Resources.sort;
            this.pictureBox2.Location = new System.Drawing.Point(12, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(100, 50);
            this.pictureBox2.TabIndex = 14;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::KommDM_App.Properties.Resources.logo;
            this.pictureBox1.Location = new System.Drawing.Point(526, 9);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(65, 65);
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // exploreJavaSorterDirButton
            // 
            this.exploreJavaSorterDirButton.BackColor = System.Drawing.Color.Transparent;
            this.exploreJavaSorterDirButton.BackgroundImage = global::KommDM_App.Properties.Resources.open;
            this.exploreJavaSorterDirButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exploreJavaSorterDirButton.ForeColor = System.Drawing.Color.White;
            this.exploreJavaSorterDirButton.Location = new System.Drawing.Point(513, 193);
            this.exploreJavaSorterDirButton.Name = "exploreJavaSorterDirButton";
            this.exploreJavaSorterDirButton.Size = new System.Drawing.Size(35, 23);
            this.exploreJavaSorterDirButton.TabIndex = 12;
            this.exploreJavaSorterDirButton.UseVisualStyleBackColor = false;
            this.exploreJavaSorterDirButton.Click += new System.EventHandler(this.exploreJavaSorterDirButton_Click);
            // 
            // exploreOutputButton
            // 
            this.exploreOutputButton.BackColor = System.Drawing.Color.Transparent;
            this.exploreOutputButton.BackgroundImage = global::KommDM_App.Properties.Resources.open;
            this.exploreOutputButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exploreOutputButton.ForeColor = System.Drawing.Color.White;
            this.exploreOutputButton.Location = new System.Drawing.Point(513, 164);
            this.exploreOutputButton.Name = "exploreOutputButton";
            this.exploreOutputButton.Size = new System.Drawing.Size(35, 23);
            this.exploreOutputButton.TabIndex = 8;
            this.exploreOutputButton.UseVisualStyleBackColor = false;
            this.exploreOutputButton.Click += new System.EventHandler(this.exploreOutputButton_Click);
            // 
            // exploreGenDirButton
            // 
            this.exploreGenDirButton.BackColor = System.Drawing.Color.Transparent;
            this.exploreGenDirButton.BackgroundImage = global::KommDM_App.Properties.Resources.open;
            this.exploreGenDirButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exploreGenDirButton.ForeColor = System.Drawing.Color.White;
            this.exploreGenDirButton.Location = new System.Drawing.Point(513, 135);
            this.exploreGenDirButton.Name = "exploreGenDirButton";
            this.exploreGenDirButton.Size = new System.Drawing.Size(35, 23);
            this.exploreGenDirButton.TabIndex = 7;
            this.exploreGenDirButton.UseVisualStyleBackColor = false;
            this.exploreGenDirButton.Click += new System.EventHandler(this.exploreGenDirButton_Click);
            // 
            // exploreRefDirButton
            // 
            this.exploreRefDirButton.BackColor = System.Drawing.Color.Transparent;
            this.exploreRefDirButton.BackgroundImage = global::KommDM_App.Properties.Resources.open;
            this.exploreRefDirButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exploreRefDirButton.ForeColor = System.Drawing.Color.Transparent;
            this.exploreRefDirButton.Location = new System.Drawing.Point(513, 106);
            this.exploreRefDirButton.Name = "exploreRefDirButton";
            this.exploreRefDirButton.Size = new System.Drawing.Size(35, 23);
            this.exploreRefDirButton.TabIndex = 6;
            this.exploreRefDirButton.UseVisualStyleBackColor = false;
            this.exploreRefDirButton.Click += new System.EventHandler(this.exploreRefDirButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(248, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 17);
            this.label1.TabIndex = 15;
            this.label1.Text = "SORT FILES";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // skipButton
            // 
            this.skipButton.BackColor = System.Drawing.Color.White;
            this.skipButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.skipButton.ForeColor = System.Drawing.SystemColors.Window;
            this.skipButton.Location = new System.Drawing.Point(382, 248);
            this.skipButton.Name = "skipButton";
            this.skipButton.Size = new System.Drawing.Size(100, 40);
            this.skipButton.TabIndex = 16;
            this.skipButton.Text = "SKIP";
            this.skipButton.UseVisualStyleBackColor = false;
            this.skipButton.Click += new System.EventHandler(this.skipButton_Click);
            // 
            // SorterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.skipButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.exploreJavaSorterDirButton);
            this.Controls.Add(this.javasorterDirectoryTextbox);
            this.Controls.Add(this.javaSorterLabel);
            this.Controls.Add(this.sorterButton);
            this.Controls.Add(this.exploreOutputButton);
            this.Controls.Add(this.exploreGenDirButton);
            this.Controls.Add(this.exploreRefDirButton);
            this.Controls.Add(this.outputDirectoryTextbox);
            this.Controls.Add(this.generatedDirectoryTextbox);
            this.Controls.Add(this.referenceDirectoryTextbox);
            this.Controls.Add(this.outputDirectory);
            this.Controls.Add(this.generatedDirectory);
            this.Controls.Add(this.referenceDirectory);
            this.Name = "SorterForm";
            this.Text = "KommDM - Tool";
            this.Load += new System.EventHandler(this.SorterForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        private Label referenceDirectory;
        private Label generatedDirectory;
        private Label outputDirectory;
        private TextBox referenceDirectoryTextbox;
        private TextBox generatedDirectoryTextbox;
        private TextBox outputDirectoryTextbox;
        private Button exploreRefDirButton;
        private Button exploreGenDirButton;
        private Button exploreOutputButton;
        private Button sorterButton;
        private Label javaSorterLabel;
        private TextBox javasorterDirectoryTextbox;
        private Button exploreJavaSorterDirButton;
        /// <summary>
        /// Created in InitializeComponent as the owner of imageList1 and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ImageList imageList1;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Label label1;
        private Button skipButton;

        #endregion
    }
}
