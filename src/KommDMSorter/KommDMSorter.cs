using KommDM_App.Dialoge;
using KommDM_App.KommDMSorter.intern;
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace KommDM_App.KommDMSorter
{

    /// <summary>
    /// Reorders generated schema files so their types follow the order found in matching reference
    /// models.
    /// </summary>
    class KommDMSorter
    {
        private static string genDirectory;


        private const string USAGE = "Usage: kommdmsorter [-options]\n" + "\n" + "where options include:\n" + "    -ref <dir>    the directory with the reference models\n" + "    -src <dir>    the directory with the source models\n" + "    -out <dir>    the output directory\n" + "    -v            enable verbose output\n" + "        -? -help      print this help message";

        private static readonly Regex PATTERN_XSD_FILE = new Regex("^(.*)-\\d+\\.\\d+\\.xsd$");

        public static bool VERBOSE = false;
        private static bool cverbose = false;

        private FileInfo refLoc;
        private FileInfo srcLoc;
        private FileInfo outLoc;

        private static string refDirectory;

        private static string outDirectory;



        /// <summary>
        /// Stores the folders, runs one pass, and shows the error form instead of throwing when
        /// anything fails.
        /// </summary>
        public static void mainFunction(string genDir, string refDir, string outDir, bool verbose)
        {
            genDirectory = genDir;
            refDirectory = refDir;
            outDirectory = outDir;
            VERBOSE = verbose;

            KommDMSorter sorter = new KommDMSorter();
            sorter.srcLoc = new FileInfo(genDir);
            sorter.refLoc = new FileInfo(refDir);
            sorter.outLoc = new FileInfo(outDir);


            try
            {
                sorter.process();
            }
            catch (Exception e)
            {
                MessageBox.Show("Error: " + e);
                KommDMSorterError error = new KommDMSorterError();
                error.Show();

            }
        }

        /// <summary>
        /// For each source file: read it, sort it by its reference model when one is found, then
        /// write it back out. Files without a reference are written unsorted.
        /// </summary>
        private void process()
        {

            DirectoryInfo directory = new DirectoryInfo(srcLoc.FullName);
            FileInfo[] files = directory.GetFiles();


            foreach (var source in files)
            {
                Document srcDoc = scan(source.FullName);

                if (VERBOSE)
                {
                    srcDoc.printNames(source.Name, "");
                }

                FileInfo srcFile = new FileInfo(source.Name);
                FileInfo refFile = LookupReferenceFile(srcFile);

                if (refFile != null)
                {
                    Document refDoc = scan(refFile.FullName);

                    if (VERBOSE)
                    {
                        refDoc.printNames(refFile.Name, "");
                    }

                    srcDoc.sort(refDoc);
                }
                FileInfo outFile = new FileInfo(Path.Combine(outLoc.FullName, source.Name));
                write(outFile, srcDoc);

                if (VERBOSE)
                {
                    srcDoc.printNames(outFile.Name, "");
                }

                Console.WriteLine();

            }
        }

        /// <summary>
        /// Closes the writer in finally so the file handle is released even if printing throws.
        /// </summary>
        private void write(FileInfo file, Document doc)
        {
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(file.FullName);
                doc.print(writer);
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// The scanner is closed in finally whether or not parsing succeeds.
        /// </summary>
        private Document scan(String file)
        {
            PeakableLineScanner scanner = null;
            try
            {
                scanner = new PeakableLineScanner(file);
                return Document.scan(scanner);
            }
            finally
            {
                if (scanner != null)
                {
                    scanner.close();
                }
            }
        }

        /// <summary>
        /// Returns null when no reference file exists, and throws when more than one matches, since
        /// the order to copy would be ambiguous.
        /// </summary>
        private FileInfo LookupReferenceFile(FileInfo srcFile)
        {
            Match match = PATTERN_XSD_FILE.Match(srcFile.Name);
            String name = match.Groups[1].Value;

            DirectoryInfo directory = new DirectoryInfo(refLoc.FullName);
            FileInfo[] files = Array.FindAll(directory.GetFiles(), file =>
            {
                Match fileMatch = PATTERN_XSD_FILE.Match(file.Name);
                return fileMatch.Success && fileMatch.Groups[1].Value == name;
            });

            switch (files.Length)
            {
                case 0:
                    return null;
                case 1:
                    return files[0];
                default:
                    throw new InvalidOperationException("More than one reference files found: " + name);
            }
        }
    }
}
