/*
 * Drives ReplacementDialog on the Ui message-loop thread against schema files in a fresh temporary
 * folder, which is set as Settings.Default.outputDirectory before each dialog is built. The file
 * contents are checked only after Ui.Run returns, when every window has been closed. The first
 * test replaces and expects Form1 to open. The second skips through SorterForm and then
 * ReplacementDialog, and expects every file to stay as written.
 */
using KommDM_App.Dialoge;
using KommDM_App.Properties;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace KommDM_App.Tests
{
    public class ReplacementDialogTests
    {
        /// <summary>
        /// Single-quoted attributes and bare \n line endings matter here, because the asserts below
        /// match the rewritten text character for character.
        /// </summary>
        const string Schema = "<?xml version=\"1.0\"?>\n<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">\n  <xs:element name='doc' type='xs:base64Binary'/>\n</xs:schema>\n";

        [Fact]
        public void ReplaceRewritesTheSchemasThatLackTheNamespace()
        {
            string dir = Ui.TempDir();
            // Already declares the xmime prefix on the schema element, so the replacement must
            // leave this file byte-for-byte unchanged.
            string declared = Schema.Replace("<xs:schema ", "<xs:schema xmlns:xmime=\"http://www.w3.org/2005/05/xmlmime\" ");
            File.WriteAllText(Path.Combine(dir, "plain.xsd"), Schema);
            File.WriteAllText(Path.Combine(dir, "ticked.xsd"), Schema);
            File.WriteAllText(Path.Combine(dir, "declared.xsd"), declared);
            File.WriteAllText(Path.Combine(dir, "notes.txt"), Schema);
            // Must be set before the dialog is constructed, since the list count asserted below
            // depends on it.
            Settings.Default.outputDirectory = dir;

            Ui.Run(async () =>
            {
                var dialog = new ReplacementDialog("", "", "", "", null);
                dialog.Show();
                var list = Ui.Field<CheckedListBox>(dialog, "filesCheckedListBox");
                // Three .xsd files are listed; notes.txt is not, and so it is never rewritten.
                Assert.Equal(3, list.Items.Count);
                // A folder that does not exist empties the list instead of throwing; setting the
                // real folder again refills it before a box is ticked.
                dialog.setOutputDirectory(Path.Combine(dir, "missing"));
                Assert.Empty(list.Items);
                dialog.setOutputDirectory(dir);
                // A ticked file gets the pdf/jpg content types; unticked files get text/xml.
                list.SetItemChecked(list.Items.IndexOf("ticked.xsd"), true);

                Ui.Click(dialog, "replaceButton");

                Assert.NotNull(Ui.Open<Form1>());
            });

            string plain = File.ReadAllText(Path.Combine(dir, "plain.xsd"));
            Assert.Contains("<xs:element name='doc' type='xs:base64Binary' xmime:expectedContentTypes='text/xml'/>", plain);
            // Line endings are normalised first, because the inserted import line may end in \r\n.
            Assert.Contains("<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:xmime=\"http://www.w3.org/2005/05/xmlmime\">\n<xs:import namespace='http://www.w3.org/2005/xmlmime' schemaLocation='xmlmime-2005-05.xsd'/>\n", plain.Replace("\r\n", "\n"));
            // Throws if the rewrite did not leave well-formed XML.
            XDocument.Parse(plain);
            Assert.Contains("type='xs:base64Binary' xmime:expectedContentTypes='application/pdf, image/jpg'/>", File.ReadAllText(Path.Combine(dir, "ticked.xsd")));
            Assert.Equal(declared, File.ReadAllText(Path.Combine(dir, "declared.xsd")));
            Assert.Equal(Schema, File.ReadAllText(Path.Combine(dir, "notes.txt")));
        }

        [Fact]
        public void SkipGoesOnWithoutSortingOrReplacing()
        {
            string dir = Ui.TempDir();
            File.WriteAllText(Path.Combine(dir, "plain.xsd"), Schema);
            Settings.Default.outputDirectory = dir;

            Ui.Run(async () =>
            {
                var sorterForm = new SorterForm("", "", "", "", null);
                sorterForm.Show();
                Ui.Click(sorterForm, "skipButton");
                Ui.Click(Ui.Open<ReplacementDialog>(), "skipButton");

                Assert.NotNull(Ui.Open<Form1>());
                Assert.Empty(Ui.Messages);
            });

            Assert.Equal(Schema, File.ReadAllText(Path.Combine(dir, "plain.xsd")));
        }
    }
}
