/*
 * Recognises xs:element declarations in schema text line by line and keeps each one as raw prolog
 * lines, named after its name attribute. A self-closing declaration takes one line. Any other
 * opening line takes every line up to and including the first one containing </xs:element>. When
 * the peeked line does not match, nothing is consumed and null is returned, so the caller can try
 * another scanner on the same line.
 */
using System.Text.RegularExpressions;

namespace KommDM_App.KommDMSorter.intern
{
    class Element : Tag
    {
        public Element(string name) : base(name)
        {}

        /// <summary>
        /// The greedy .* before name= makes the last name=" on a line win, while the lazy group
        /// stops at the next quote; for &lt;xs:element name="Foo" type="x"/&gt; the name is Foo.
        /// </summary>
        private static string pattern_element_type_single_line = "^.*<xs:element.*name=\"(.*?)\".*/>.*$";
        private static string pattern_element_type = "^.*<xs:element.*name=\"(.*?)\".*>.*$";

        private static readonly Regex PATTERN_ELEMENT_TYPE_SINGLE_LINE = new Regex(pattern_element_type_single_line);
        private static readonly Regex PATTERN_ELEMENT_TYPE = new Regex(pattern_element_type);
        private static readonly Regex PATTERN_ELEMENT_TYPE_END = new Regex(@"^.*</xs:element>.*$");

        public static Element scan(PeakableLineScanner scanner)
        {
            if (!scanner.hasNextLine())
            {
                return null;
            }
            // The single-line form must be tested first, because the general pattern also matches
            // "/>"; otherwise a self-closing element would swallow the following lines up to some
            // later closing tag.
            Match m = PATTERN_ELEMENT_TYPE_SINGLE_LINE.Match(scanner.peek());
            if (m.Success)
            {
                Element toRead = new Element(m.Groups[1].Value);
                toRead.prolog.Add( scanner.nextLine());
                return toRead;
            }
            m = PATTERN_ELEMENT_TYPE.Match(scanner.peek());
            if (m.Success)
            {
                Element toRead = new Element(m.Groups[1].Value);
                // If no closing tag is ever found, this consumes the rest of the file into the
                // element.
                while (scanner.hasNextLine())
                {
                    string line = scanner.nextLine();
                    toRead.prolog.Add( line);
                    Match tagEnds = PATTERN_ELEMENT_TYPE_END.Match(line);
                    if (tagEnds.Success)
                    {
                        break;
                    }
                }
                return toRead;
            }
            return null;
        }
    }
}
