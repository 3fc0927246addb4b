/*
 * Reads a whole file into a Document whose children are the top-level tags found in it. At each
 * position it first tries ComplexType.scan, then Element.scan, and if neither returns a tag it
 * takes the line as raw text. Raw lines before the first tag go to the prolog, and every raw line
 * after that goes to the epilog. When printed, the epilog comes after all children, so text that
 * sat between two tags is written after the last tag.
 */
namespace KommDM_App.KommDMSorter.intern
{
    class Document : Tag
    {
        public Document(string name) : base(name)
        {}
        /// <summary>
        /// The document is named after the file name, and that name is what printNames shows at the
        /// top level.
        /// </summary>
        public static Document scan(PeakableLineScanner scanner)
        {
            Document toRead = new Document(scanner.FileName);
            while (scanner.hasNextLine())
            {
                ComplexType t = ComplexType.scan( scanner);
                if (t != null)
                {
                    if (toRead.epilog.Count > 0)
                    {
                        // The warning repeats before every further tag once any stray line has
                        // been seen; peek shows the line after the tag just read, because the scan
                        // has already consumed the tag.
                        System.Console.Error.WriteLine("WARN: Zeug zwischen einzelnen Tags auf Doc-Ebene gefunden!");
                        System.Console.Error.WriteLine("Und zwar vor: " + scanner.peek());
                    }
                    toRead.children.Add(t);
                    continue;
                }
                Element e = Element.scan( scanner);
                if (e != null)
                {
                    if (toRead.epilog.Count > 0)
                    {
                        System.Console.Error.WriteLine("WARN: Zeug zwischen einzelnen Tags auf Doc-Ebene gefunden!");
                        System.Console.Error.WriteLine("Und zwar vor: " + scanner.peek());
                    }
                    toRead.children.Add(e);
                    continue;
                }
                // This fallback always consumes one line, which guarantees the loop moves forward
                // even when no scanner recognises the line.
                string line = scanner.nextLine();
                if (toRead.children.Count == 0)
                {
                    toRead.prolog.Add(line);
                }
                else
                {
                    toRead.epilog.Add(line);
                }
            }
            return toRead;
        }
    }
}
