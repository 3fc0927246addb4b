using KommDM_App.Dialoge;
using KommDM_App.Properties;
using Octokit;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace KommDM_App
{
    /// <summary>
    /// The sign-in: user, organisation, password, token and server go to connectToGHE. An empty
    /// organisation means the user's own repositories, an empty server the hosted service.
    /// </summary>
    public partial class Form1 : Form
    {
        private void loadPropValues()
        {
            userTextbox.Text = Settings.Default.gheuser;
            pwdTextbox.Text = Settings.Default.ghepwd;
            tokenTextbox.Text = Settings.Default.ghetoken;
            gheTextbox.Text = Settings.Default.ghelink;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            new StylingController().performStyling(this);
            this.connectButton.BackColor = Color.FromArgb(0, 55, 129);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.userTextbox.ForeColor = Color.FromArgb(0, 55, 129);
            this.orgaTextbox.ForeColor = Color.FromArgb(0, 55, 129);
            this.pwdTextbox.ForeColor = Color.FromArgb(0, 55, 129);
            this.tokenTextbox.ForeColor = Color.FromArgb(0, 55, 129);
            this.gheTextbox.ForeColor = Color.FromArgb(0, 55, 129);
            this.ForeColor = Color.FromArgb(0, 55, 129);
        }

        private async void connectButton_Click(object sender, EventArgs e)
        {
            Settings.Default.gheuser = userTextbox.Text;
            Settings.Default.ghepwd = pwdTextbox.Text;
            Settings.Default.ghetoken = tokenTextbox.Text;
            Settings.Default.ghelink = gheTextbox.Text;
            Settings.Default.Save();

            await GitHubController.connectToGHE(userTextbox.Text, orgaTextbox.Text, pwdTextbox.Text, tokenTextbox.Text, gheTextbox.Text);
        }
    }


    public class GitHubController
    {
        /// <summary>
        /// Filled by the directory walk; createBranchAsync gives each upload a list of its own, which
        /// flows into the walk it awaits, so two uploads running at once keep their files apart.
        /// </summary>
        private static System.Threading.AsyncLocal<List<FileToBeCommitted>> listOfFilesToBeCommitted = new System.Threading.AsyncLocal<List<FileToBeCommitted>>();

        /// <summary>
        /// One local file queued for upload: directory is where it is read from, path is its
        /// repository folder with a leading backslash, and name is the file name.
        /// </summary>
        public struct FileToBeCommitted
        {
            public string directory;
            public string path;
            public string name;
        }

        #region LoadCommitType

        /// <summary>
        /// Opens a pull request from head into baseRef on owner/name, signing in with user name and
        /// password against the hosted service only.
        /// </summary>
        public static async System.Threading.Tasks.Task createPullRequestAsync(string user, string pwd, string title, string head, string baseRef, string owner, string name)
        {
            var client = new GitHubClient(new ProductHeaderValue("KommDM-App"));
            var basicAuth = new Credentials(user, pwd);
            client.Credentials = basicAuth;

            NewPullRequest createPullRequest = new NewPullRequest(title, head, baseRef);
            await client.PullRequest.Create(owner, name, createPullRequest);
        }

        /// <summary>
        /// Creates branchName from master and commits every file under directory to it in a single
        /// commit. A non-empty ghe selects the company server with token sign-in, otherwise the
        /// hosted service with user and password. A non-empty orga makes the organisation the
        /// repository owner instead of the user.
        /// </summary>
        public static async System.Threading.Tasks.Task createBranchAsync(string user, string pwd, string repositoryName, string branchName, string directory, string commitMessage, string ghe, string token, string orga)
        {
            try
            {
                GitHubClient client;
                // An empty string, not null, is the signal for the hosted service; a null ghe
                // would take this branch and fail in the Uri constructor.
                if (ghe != "")
                {
                    Uri ghelink = new Uri(ghe);
                    client = new GitHubClient(new ProductHeaderValue("KommDM-App"), ghelink);
                    var tokenAuth = new Credentials(token);
                    client.Credentials = tokenAuth;
                }
                else
                {
                    client = new GitHubClient(new ProductHeaderValue("KommDM-App"));
                    var basicAuth = new Credentials(user, pwd);
                    client.Credentials = basicAuth;
                }

                // Must run before the walk, or files queued by another upload would be committed
                // too.
                listOfFilesToBeCommitted.Value = new List<FileToBeCommitted>();

                Reference master;
                Reference branch;
                if (orga == "")
                {
                    // The new branch always starts from master's head; Create fails if the branch
                    // name already exists, and the error reaches the message box below.
                    master = await client.Git.Reference.Get(user, repositoryName, "heads/master");
                    branch = await client.Git.Reference.Create(user, repositoryName, new NewReference("refs/heads/" + branchName, master.Object.Sha));

                    //Commit over mutliple files
                    await HelpProcessDirectoryAsync(client, user, repositoryName, master, branch, branchName, commitMessage, directory, "", "");
                    // The walk has finished adding to this upload's list by now, so the snapshot
                    // holds every file of this upload.
                    FileToBeCommitted[] arrayOfFilesToBeCommitted = listOfFilesToBeCommitted.Value.ToArray();
                    await commitToGitHubAsync(client, user, repositoryName, master, branch, branchName, arrayOfFilesToBeCommitted, commitMessage);

                }
                else
                {
                    master = await client.Git.Reference.Get(orga, repositoryName, "heads/master");
                    branch = await client.Git.Reference.Create(orga, repositoryName, new NewReference("refs/heads/" + branchName, master.Object.Sha));

                    //Commit over mutliple files
                    await HelpProcessDirectoryAsync(client, orga, repositoryName, master, branch, branchName, commitMessage, directory, "", "");
                    FileToBeCommitted[] arrayOfFilesToBeCommitted = listOfFilesToBeCommitted.Value.ToArray();
                    await commitToGitHubAsync(client, orga, repositoryName, master, branch, branchName, arrayOfFilesToBeCommitted, commitMessage);
                }


            }
            catch (Exception err)
            {
                MessageBox.Show("Error: " + err.Message);
            }

        }

        /// <summary>
        /// Builds one tree on top of the branch's current tree, so files not listed keep their
        /// content, then moves the branch to the new commit.
        /// </summary>
        public static async System.Threading.Tasks.Task commitToGitHubAsync(GitHubClient client, string user, string repositoryName, Reference master, Reference branch, string branchName, FileToBeCommitted[] arrayOfFilesToBeCommitted, string commitMessage)
        {
            Commit latestCommit = await client.Git.Commit.Get(user, repositoryName, branch.Object.Sha);
            NewTree nt = new NewTree { BaseTree = latestCommit.Tree.Sha };

            foreach (FileToBeCommitted item in arrayOfFilesToBeCommitted)
            {
                string fileBase64 = Convert.ToBase64String(File.ReadAllBytes(item.directory + "\\" + item.name));
                // Turns the stored path into repository form, e.g. path "\sub\x" and name "a.xsd"
                // become "/sub/x/a.xsd".
                string pathForGitWithFileName = item.path.Replace("\\", "/") + "/" + item.name;
                // Drops the first character; with the leading slash above this gives
                // "sub/x/a.xsd". For a top-level file, path "" gives "/a.xsd" and then "a.xsd".
                pathForGitWithFileName = pathForGitWithFileName.Substring(1, pathForGitWithFileName.Length - 1);
                var fileBlob = new NewBlob { Encoding = EncodingType.Base64, Content = fileBase64 };
                BlobReference fileBlobRef = await client.Git.Blob.Create(user, repositoryName, fileBlob);

                // Mode 100644 is git's regular, non-executable file.
                NewTreeItem newFileBlobItem = new NewTreeItem { Mode = "100644", Type = TreeType.Blob, Path = pathForGitWithFileName, Sha = fileBlobRef.Sha };
                nt.Tree.Add(newFileBlobItem);
            }

            //Commit message 
            TreeResponse newTree = await client.Git.Tree.Create(user, repositoryName, nt);
            // The branch head is the only parent, so the commit adds to the branch history rather
            // than replacing it.
            NewCommit newCommit = new NewCommit(commitMessage, newTree.Sha, branch.Object.Sha);
            Commit commit = await client.Git.Commit.Create(user, repositoryName, newCommit);
            await client.Git.Reference.Update(user, repositoryName, "heads/" + branchName, new ReferenceUpdate(commit.Sha));

            DeleteDialog deleteDialog = new DeleteDialog(client, user, repositoryName, master, branch, branchName);
            deleteDialog.Show();
        }

        /// <summary>
        /// Queues the files of directory, then recurses into each subdirectory, appending its
        /// folder name to path. Files are queued before subfolders, depth first.
        /// </summary>
        public static async System.Threading.Tasks.Task HelpProcessDirectoryAsync(GitHubClient client, string user, string repositoryName, Reference master, Reference branch, string branchName, string commitMessage, string directory, string path, string file)
        {
            string[] fileEntries = Directory.GetFiles(directory);
            foreach (string fileName in fileEntries)
            {
                string filename = Path.GetFileName(fileName);
                await HelpProcessFileAsync(client, user, repositoryName, master, branch, branchName, commitMessage, directory, path, filename);
            }

            string[] subdirectoryEntries = Directory.GetDirectories(directory);
            foreach (string subdirectory in subdirectoryEntries)
            {
                string dir = subdirectory;
                // Takes the last folder name including its leading separator, e.g. "C:\data\sub"
                // gives "\sub" (under Mono "/data/sub" gives "/sub"), so path builds up as "\sub\deeper".
                int lastSlash = subdirectory.LastIndexOf(Path.DirectorySeparatorChar);

                // A trailing backslash is trimmed first so the name is not empty.
                if (lastSlash == subdirectory.Length - 1)
                {
                    dir = dir.Substring(0, dir.Length - 1);
                }
                int length = dir.Length - lastSlash;
                dir = dir.Substring(lastSlash, length);

                await HelpProcessDirectoryAsync(client, user, repositoryName, master, branch, branchName, commitMessage, subdirectory, path + dir, file);
            }
        }

        /// <summary>
        /// Only records the file for the later single commit; nothing is sent to the server here.
        /// </summary>
        public static async System.Threading.Tasks.Task HelpProcessFileAsync(GitHubClient client, string user, string repositoryName, Reference master, Reference branch, string branchName, string commitMessage, string directory, string path, string file)
        {
            Console.WriteLine("Path: {0} .", path);
            Console.WriteLine("File: {0} .", file);

            FileToBeCommitted fileToBeCommitted = new FileToBeCommitted();
            fileToBeCommitted.directory = directory;
            fileToBeCommitted.path = path;
            fileToBeCommitted.name = file;

            listOfFilesToBeCommitted.Value.Add(fileToBeCommitted);

        }

        public static async System.Threading.Tasks.Task commitFileToGitHub(GitHubClient client, string user, string repositoryName, Reference master, Reference branch, string branchName, string commitMessage, string directory, string path, string file)
        {

            Commit latestCommit = await client.Git.Commit.Get(user, repositoryName, branch.Object.Sha);
            NewTree nt = new NewTree { BaseTree = latestCommit.Tree.Sha };

            string directoryWithFile = directory + "\\" + file;


            string fileBase64 = Convert.ToBase64String(File.ReadAllBytes(directoryWithFile));
            string fileName = Path.GetFileName(directory);

            //Spezieller Blob für Base64
            var fileBlob = new NewBlob { Encoding = EncodingType.Base64, Content = fileBase64 };
            BlobReference fileBlobRef = await client.Git.Blob.Create(user, repositoryName, fileBlob);

            string pathForGitWithFileName = path.Replace("\\", "/") + "/" + file;

            NewTreeItem newFileBlobItem = new NewTreeItem { Mode = "100644", Type = TreeType.Blob, Path = pathForGitWithFileName.Substring(1), Sha = fileBlobRef.Sha };
            nt.Tree.Add(newFileBlobItem);

            //Commit message 
            TreeResponse newTree = await client.Git.Tree.Create(user, repositoryName, nt);
            NewCommit newCommit = new NewCommit(commitMessage, newTree.Sha, branch.Object.Sha);
            Commit commit = await client.Git.Commit.Create(user, repositoryName, newCommit);
            await client.Git.Reference.Update(user, repositoryName, "heads/" + branchName, new ReferenceUpdate(commit.Sha));


        }
        #endregion

        #region ConnectToGHE
        /// <summary>
        /// Signs in the same way as createBranchAsync, checks the login, and opens the branch
        /// dialog with the current user's repositories.
        /// </summary>
        public static async System.Threading.Tasks.Task connectToGHE(string user, string orga, string pwd, string token, string ghe)
        {
            GitHubClient client;
            if (ghe != "")
            {
                Uri ghelink = new Uri(ghe);
                client = new GitHubClient(new ProductHeaderValue("KommDM-App"), ghelink);
                var tokenAuth = new Credentials(token);
                client.Credentials = tokenAuth;
            }
            else
            {
                 client = new GitHubClient(new ProductHeaderValue("KommDM-App"));
                var basicAuth = new Credentials(user, pwd);
                client.Credentials = basicAuth;
            }

            //get gitlogin and repos of user
            try
            {
                // The profile call makes bad credentials fail here, before any dialog opens.
                await client.User.Current();
                IReadOnlyList<Repository> repos = await client.Repository.GetAllForCurrent();
                BranchDialog branchDialog = new BranchDialog(pwd, token, ghe, orga);
                branchDialog.SetTextForUser(user);
                if (repos != null)
                {
                    branchDialog.FillReposCombobox(repos);
                    branchDialog.Show();
                }
                else
                {
                    MessageBox.Show("No repositories found");
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private static void createJavaSorterDialog(string user, string pwd, string token, string ghe, IReadOnlyList<Repository> repos)
        {
            SorterForm sorterForm = new SorterForm(user, pwd, token, ghe, repos);
            sorterForm.Show();
        }

        #endregion
    }

}
