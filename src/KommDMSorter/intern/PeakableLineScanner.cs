/*
 * Wraps a StreamReader with a one-line lookahead so that scanners can inspect a line before
 * deciding whether to consume it. peek reads and caches one line, and nextLine hands out the
 * cached line before reading further. The reader stays open until close is called.
 */
using System.IO;

namespace KommDM_App.KommDMSorter.intern
{
    internal class PeakableLineScanner
    {
        private StreamReader scanner;
        /// <summary>
        /// Cached lookahead line; null means nothing is cached.
        /// </summary>
        private string peeked;
        private string fileName;

        public PeakableLineScanner(string source)
        {
            scanner = new StreamReader(source);
            fileName = source;
        }

        public virtual bool hasNextLine()
        {
            // A cached line counts as remaining; otherwise StreamReader.Peek of zero or more means
            // characters are left to read.
            return peeked != null || (scanner.Peek() >= 0);
        }
        /// <summary>
        /// Repeated calls return the same line without advancing.
        /// </summary>
        public virtual string peek()
        {
            if (peeked == null)
            {
                peeked = scanner.ReadLine();
            }
            return peeked;
        }
        public virtual string nextLine()
        {
            if (peeked == null)
            {
                return scanner.ReadLine();
            }
            string toReturn = peeked;
            peeked = null;
            return toReturn;
        }
        public virtual void close()
        {
            this.scanner.Close();
        }

        public virtual string FileName
        {
            get
            {
                return fileName;
            }
        }
    }
}
