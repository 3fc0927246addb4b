/*
 * Checks the schema sorter, which reorders each generated schema after the reference schema whose
 * file name shares its part before the version. Schema builds small XSD texts from a compact
 * notation, and Folders lays out reference, generated and output folders from them. The sort is
 * run in two ways: through SorterForm with a stub jar, and directly through mainFunction. Both
 * runs are compared with AssertSorted. Further tests cover Tag.sort on bare tags, the error raised
 * for two references with one name, and how Document.scan splits a file into prolog, children and
 * epilog.
 */
using KommDM_App.Dialoge;
using KommDM_App.KommDMSorter.intern;
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using Sorter = KommDM_App.KommDMSorter.KommDMSorter;

namespace KommDM_App.Tests
{
    public class SortTests
    {
        /// <summary>
        /// A schema of complexTypes "Name:element,element" and top-level elements "name"; an
        /// element written "+name" spans three lines.
        /// </summary>
        static string Schema(params string[] blocks)
        {
            var schema = new StringBuilder("<?xml version=\"1.0\"?>\n<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">\n");
            // For example, "Order:id,+customer,date" splits into the type name "Order" and the
            // element list "id,+customer,date".
            foreach (string[] block in blocks.Select(b => b.Split(':')))
            {
                // A block with no colon becomes a top-level element, always typed Order.
                if (block.Length == 1)
                {
                    schema.Append("  <xs:element name=\"" + block[0] + "\" type=\"Order\"/>\n");
                    continue;
                }
                schema.Append("  <xs:complexType name=\"" + block[0] + "\">\n    <xs:sequence>\n");
                foreach (string element in block[1].Split(','))
                {
                    // A "+" element spans three lines, so scanning gives it a three-line prolog,
                    // as ScanReadsBlocksElementsPrologAndEpilog expects.
                    schema.Append(element.StartsWith("+")
                        ? "      <xs:element name=\"" + element.Substring(1) + "\">\n        <xs:annotation/>\n      </xs:element>\n"
                        : "      <xs:element name=\"" + element + "\" type=\"xs:string\"/>\n");
                }
                schema.Append("    </xs:sequence>\n  </xs:complexType>\n");
            }
            return schema.Append("</xs:schema>\n").ToString();
        }

        /// <summary>
        /// Reference, generated and output folders: two generated schemas with a reference each,
        /// one without.
        /// </summary>
        static string[] Folders()
        {
            string root = Ui.TempDir();
            string[] folders = { Path.Combine(root, "ref"), Path.Combine(root, "gen"), Path.Combine(root, "out") };
            foreach (string folder in folders)
            {
                Directory.CreateDirectory(folder);
            }
            // Only "orders" and "items" have references; the different versions (1.0 against 1.1,
            // 1.0 against 2.0) still pair by name, and extra-1.0 has no reference.
            File.WriteAllText(Path.Combine(folders[0], "orders-1.0.xsd"), Schema("Order:id,+customer,date", "Customer:name,address", "order"));
            File.WriteAllText(Path.Combine(folders[0], "items-1.0.xsd"), Schema("Item:sku,price", "Stock:count,place"));
            File.WriteAllText(Path.Combine(folders[1], "orders-1.1.xsd"), Schema("order", "Customer:address,phone,name", "Order:date,+customer,id"));
            File.WriteAllText(Path.Combine(folders[1], "items-2.0.xsd"), Schema("Stock:place,count", "Item:price,sku"));
            File.WriteAllText(Path.Combine(folders[1], "extra-1.0.xsd"), Schema("B:y,x", "A:z"));
            return folders;
        }

        static void AssertSorted(string output)
        {
            // Expected results: Customer keeps the reference order and then puts phone, which the
            // reference lacks, last. The top-level "order" moves back after the types, and
            // extra-1.0 comes out unchanged.
            Assert.Equal(Schema("Order:id,+customer,date", "Customer:name,address,phone", "order"), File.ReadAllText(Path.Combine(output, "orders-1.1.xsd")));
            Assert.Equal(Schema("Item:sku,price", "Stock:count,place"), File.ReadAllText(Path.Combine(output, "items-2.0.xsd")));
            Assert.Equal(Schema("B:y,x", "A:z"), File.ReadAllText(Path.Combine(output, "extra-1.0.xsd")));
        }

        /// <summary>
        /// The second case gives the output folder as typed with a trailing backslash.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("\\")]
        public void SortRunsTheSorterJarBeforeReplaceTextOpens(string outputEnd)
        {
            string[] folders = Folders();
            // Climbs five levels from the test binary folder to the stub sorter jar.
            string jar = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/kommdmsorter/bin/kommdmsorter.jar"));

            Ui.Run(async () =>
            {
                var sorterForm = new SorterForm("", "", "", "", null);
                sorterForm.Show();
                sorterForm.setRefDirectory(folders[0]);
                sorterForm.setGenDirectory(folders[1]);
                sorterForm.setOutputDirectory(folders[2] + outputEnd);
                sorterForm.setJavaSorterDirectory(jar);

                Ui.Click(sorterForm, "sorterButton");

                // No message box means the sorter reported no error.
                Assert.Empty(Ui.Messages);
                AssertSorted(folders[2]);
                // A successful sort goes straight on to open ReplacementDialog.
                Assert.NotNull(Ui.Open<ReplacementDialog>());
            });
        }

        [Fact]
        public void MainFunctionSortsByTheReferenceModels()
        {
            string[] folders = Folders();

            Sorter.mainFunction(folders[1], folders[0], folders[2], false);

            AssertSorted(folders[2]);
        }

        [Fact]
        public void MainFunctionFailsOnMoreThanOneReference()
        {
            string[] folders = Folders();
            // Gives two references that share the name "orders", which mainFunction reports in a
            // message box and a KommDMSorterError window; it is run inside Ui.Run so that these
            // can show and be closed.
            File.Copy(Path.Combine(folders[0], "orders-1.0.xsd"), Path.Combine(folders[0], "orders-1.2.xsd"));

            Ui.Run(async () =>
            {

                Sorter.mainFunction(folders[1], folders[0], folders[2], false);

                Assert.Contains("More than one reference files found: orders", Assert.Single(Ui.Messages));
                Assert.NotNull(Ui.Open<KommDMSorterError>());
            });
        }

        [Fact]
        public void SortPutsTheChildrenThatTheReferenceLacksLast()
        {
            var tag = new Tag("doc");
            var reference = new Tag("doc");
            foreach (string name in new[] { "A", "B", "C", "D" })
            {
                tag.children.Add(new Tag(name));
            }
            foreach (string name in new[] { "C", "X", "A" })
            {
                reference.children.Add(new Tag(name));
            }

            // Worked example: the reference gives C then A; X is skipped because tag lacks it, and
            // B and D, which the reference lacks, follow in their own order, giving C, A, B, D.
            tag.sort(reference);

            Assert.Equal(new[] { "C", "A", "B", "D" }, tag.children.Select(child => child.Name));
        }

        [Fact]
        public void ScanReadsBlocksElementsPrologAndEpilog()
        {
            string file = Path.Combine(Ui.TempDir(), "s-1.0.xsd");
            // The inserted comment sits before the closing tag, so it belongs to the epilog.
            File.WriteAllText(file, Schema("T:a,+b,c", "top").Replace("</xs:schema>", "<!-- end -->\n</xs:schema>"));
            var scanner = new PeakableLineScanner(file);

            Document document = Document.scan(scanner);
            scanner.close();

            // The two prolog lines are the XML declaration and the xs:schema opening line.
            Assert.Equal(2, document.prolog.Count);
            Assert.Equal(new[] { "<!-- end -->", "</xs:schema>" }, document.epilog);
            Assert.Equal(new[] { "T", "top" }, document.children.Select(child => child.Name));
            Tag type = document.children[0];
            Assert.IsType<ComplexType>(type);
            Assert.Equal(new[] { "  <xs:complexType name=\"T\">", "    <xs:sequence>" }, type.prolog);
            Assert.Equal(new[] { "    </xs:sequence>", "  </xs:complexType>" }, type.epilog);
            // Counts 1, 3 and 1 come from a, the three-line "+b", and c.
            Assert.Equal(new[] { 1, 3, 1 }, type.children.Select(element => element.prolog.Count));
            Assert.IsType<Element>(document.children[1]);
        }
    }
}
