using KommDM_App.Dialoge;
using Octokit;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace KommDM_App.Tests
{
    /// <summary>
    /// Against the GitHub stand-in that build.sh starts: GHE_SERVER, GHE_USER and GHE_TOKEN, with
    /// the repository "datamodel".
    /// </summary>
    public class GitHubTests
    {
        static readonly string Server = Environment.GetEnvironmentVariable("GHE_SERVER");
        static readonly string User = Environment.GetEnvironmentVariable("GHE_USER");
        static readonly string Token = Environment.GetEnvironmentVariable("GHE_TOKEN");
        const string Repository = "datamodel";

        static GitHubClient Client()
        {
            return new GitHubClient(new ProductHeaderValue("KommDM-App-Tests"), new Uri(Server)) { Credentials = new Credentials(Token) };
        }

        static void SignIn(string token)
        {
            var signIn = new Form1();
            signIn.Show();
            Ui.Field<TextBox>(signIn, "userTextbox").Text = User;
            Ui.Field<TextBox>(signIn, "tokenTextbox").Text = token;
            Ui.Field<TextBox>(signIn, "gheTextbox").Text = Server;
            Ui.Click(signIn, "connectButton");
        }

        static async Task<string[]> BranchFiles(string branchName)
        {
            GitHubClient client = Client();
            Reference head = await client.Git.Reference.Get(User, Repository, "heads/" + branchName);
            Commit commit = await client.Git.Commit.Get(User, Repository, head.Object.Sha);
            TreeResponse tree = await client.Git.Tree.GetRecursive(User, Repository, commit.Tree.Sha);
            return tree.Tree.Where(item => item.Type.Value == TreeType.Blob).Select(item => item.Path).OrderBy(path => path, StringComparer.Ordinal).ToArray();
        }

        static string Folder(params string[] files)
        {
            string folder = Ui.TempDir();
            foreach (string file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, file)));
                File.WriteAllText(Path.Combine(folder, file), file);
            }
            return folder;
        }

        [Fact]
        public void SignInOpensTheBranchDialogWithTheRepositories()
        {
            Ui.Run(async () =>
            {
                SignIn(Token);

                await Ui.Until(() => Ui.Open<BranchDialog>() != null);
                BranchDialog dialog = Ui.Open<BranchDialog>();
                Assert.Equal(User, dialog.getUserName());
                Assert.Contains(Repository, Ui.Field<ComboBox>(dialog, "reposCombobox").Items.Cast<BranchDialog.SimpleRepository>().Select(repo => repo.Name));
            });
        }

        [Fact]
        public void SignInWithAWrongTokenShowsBadCredentials()
        {
            Ui.Run(async () =>
            {

                SignIn("wrong-token");

                await Ui.Until(() => Ui.Messages.Count == 1);
                Assert.Equal("Bad credentials", Ui.Messages[0]);
                Assert.Null(Ui.Open<BranchDialog>());
            });
        }

        [Fact]
        public void ExportCommitsTheFolderToANewBranchOnlyOnce()
        {
            string folder = Folder("a.xsd", Path.Combine("sub", "b.xsd"), Path.Combine("sub", "deeper", "c.xsd"));
            string branchName = "export-" + Guid.NewGuid().ToString("N");

            Ui.Run(async () =>
            {
                SignIn(Token);
                await Ui.Until(() => Ui.Open<BranchDialog>() != null);
                BranchDialog dialog = Ui.Open<BranchDialog>();
                Ui.Field<TextBox>(dialog, "branchTextbox").Text = branchName;
                Ui.Field<TextBox>(dialog, "commitMessageTextbox").Text = "Export";
                dialog.setDirectory(folder);

                Ui.Click(dialog, "createBranchButton");

                await Ui.Until(() => Ui.Open<DeleteDialog>() != null && !Ui.Field<PictureBox>(dialog, "pictureBox7").Visible);
                Assert.Equal(new[] { "README.md", "a.xsd", "sub/b.xsd", "sub/deeper/c.xsd" }, await BranchFiles(branchName));
                Reference master = await Client().Git.Reference.Get(User, Repository, "heads/master");
                Commit commit = await Client().Git.Commit.Get(User, Repository, (await Client().Git.Reference.Get(User, Repository, "heads/" + branchName)).Object.Sha);
                Assert.Equal("Export", commit.Message);
                Assert.Equal(master.Object.Sha, Assert.Single(commit.Parents).Sha);
                Assert.Empty(Ui.Messages);

                Ui.Click(dialog, "createBranchButton");

                await Ui.Until(() => Ui.Messages.Count == 1);
                Assert.Equal("Error: Reference already exists", Ui.Messages[0]);
            });
        }

        [Fact]
        public void ASecondExportWhileTheFirstRunsCommitsOnlyItsOwnFolder()
        {
            string[] branchNames = { "first-" + Guid.NewGuid().ToString("N"), "second-" + Guid.NewGuid().ToString("N") };
            string[] folders = { Folder("a.xsd"), Folder("b.xsd") };

            Ui.Run(async () =>
            {
                SignIn(Token);
                await Ui.Until(() => Ui.Open<BranchDialog>() != null);
                BranchDialog dialog = Ui.Open<BranchDialog>();
                Ui.Field<TextBox>(dialog, "commitMessageTextbox").Text = "Export";
                for (int i = 0; i < 2; i++)
                {
                    Ui.Field<TextBox>(dialog, "branchTextbox").Text = branchNames[i];
                    dialog.setDirectory(folders[i]);
                    Ui.Click(dialog, "createBranchButton");
                }

                await Ui.Until(() => System.Windows.Forms.Application.OpenForms.OfType<DeleteDialog>().Count() == 2);
                Assert.Equal(new[] { "README.md", "a.xsd" }, await BranchFiles(branchNames[0]));
                Assert.Equal(new[] { "README.md", "b.xsd" }, await BranchFiles(branchNames[1]));
            });
        }

        [Fact]
        public void DeleteCommitsTheRemovalOfTheTickedFilesOnly()
        {
            string branchName = "delete-" + Guid.NewGuid().ToString("N");

            Ui.Run(async () =>
            {
                await GitHubController.createBranchAsync(User, "", Repository, branchName, Folder("new-2.0.xsd"), "Export", Server, Token, "");
                DeleteDialog dialog = Ui.Open<DeleteDialog>();
                var list = Ui.Field<CheckedListBox>(dialog, "filesCheckedListBox");
                await Ui.Until(() => list.Items.Count == 2);
                string exported = (await Client().Git.Reference.Get(User, Repository, "heads/" + branchName)).Object.Sha;

                Ui.Click(dialog, "deleteButton");
                Assert.Equal(exported, (await Client().Git.Reference.Get(User, Repository, "heads/" + branchName)).Object.Sha);

                list.SetItemChecked(list.Items.Cast<TreeItem>().ToList().FindIndex(item => item.Path == "README.md"), true);
                Ui.Click(dialog, "deleteButton");

                await Ui.Until(() => list.Items.Count == 1);
                Assert.Equal(new[] { "new-2.0.xsd" }, await BranchFiles(branchName));
                Reference head = await Client().Git.Reference.Get(User, Repository, "heads/" + branchName);
                Assert.Equal(exported, Assert.Single((await Client().Git.Commit.Get(User, Repository, head.Object.Sha)).Parents).Sha);
            });
        }

        [Fact]
        public async Task CommitFileToGitHubCommitsAtTheFilesPath()
        {
            GitHubClient client = Client();
            string branchName = "file-" + Guid.NewGuid().ToString("N");
            Reference master = await client.Git.Reference.Get(User, Repository, "heads/master");
            Reference branch = await client.Git.Reference.Create(User, Repository, new NewReference("refs/heads/" + branchName, master.Object.Sha));

            await GitHubController.commitFileToGitHub(client, User, Repository, master, branch, branchName, "One file", Folder("a.xsd"), Path.DirectorySeparatorChar + "sub", "a.xsd");

            Assert.Equal(new[] { "README.md", "sub/a.xsd" }, await BranchFiles(branchName));
        }
    }
}
