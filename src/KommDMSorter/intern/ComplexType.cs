using System;
using System.Text.RegularExpressions;

namespace KommDM_App.KommDMSorter.intern
{

    /// <summary>
    /// A complexType block: lines before its first element are kept as prolog, lines after it as
    /// epilog, so the block can be reprinted after its elements are reordered.
    /// </summary>
    class ComplexType : Tag
    {

        /// <summary>
        /// The lazy group stops the name at the first closing quote, so later attributes are not
        /// captured into it.
        /// </summary>
        static String pattern = "^.*<xs:complexType.*name=\"(.*?)\".*>.*$";
        private static readonly Regex PATTERN_COMPLEX_TYPE = new Regex(pattern);
        private static readonly Regex PATTERN_COMPLEX_TYPE_END = new Regex("^.*</xs:complexType>.*$");

        public ComplexType(String name) : base(name)
        {
        }

        /// <summary>
        /// Returns null without consuming anything when there is no line or the next line does not
        /// start a complexType, so the caller can try other tags.
        /// </summary>
        public static ComplexType scan(PeakableLineScanner scanner)
        {
            if (!scanner.hasNextLine())
            {
                return null;
            }

            Match match = PATTERN_COMPLEX_TYPE.Match(scanner.peek());
            if (match.Success)
            {

                ComplexType result = new ComplexType(match.Groups[1].Value);
                while (scanner.hasNextLine())
                {
                    Element elem = Element.scan(scanner);
                    if (elem != null)
                    {
                        // Lines found between elements cannot be kept in place after sorting, so
                        // they are only reported.
                        if (result.epilog.Count > 0)
                        {
                            Console.Error.WriteLine("WARN: Zeug zwischen einzelnen Elementen gefunden!");
                            Console.Error.WriteLine("Und zwar vor: " + scanner.peek());
                        }
                        result.children.Add(elem);
                    }
                    else
                    {
                        string line = scanner.nextLine();
                        if (result.children.Count == 0)
                        {
                            result.prolog.Add(line);
                        }
                        else
                        {
                            result.epilog.Add(line);
                        }

                        // The closing tag ends the block; it is stored in the epilog, so printing
                        // reproduces it.
                        Match endMatch = PATTERN_COMPLEX_TYPE_END.Match(line);
                        if (endMatch.Success)
                        {
                            break;
                        }
                    }
                }
                return result;
            }
            else
            {
                return null;
            }
        }

    }
}
