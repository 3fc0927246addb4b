/*
 * A tree node holding raw prolog lines, child tags and raw epilog lines. print writes them back
 * depth-first in that order, so a tree that has not been reordered reproduces its input lines.
 * sort reorders children, recursively, to follow another tree's order by name, and printNames
 * writes an indented outline of the names.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace KommDM_App.KommDMSorter.intern
{
    internal class Tag
    {

        private string name;
        protected internal IList<string> prolog = new List<string>();
        protected internal IList<Tag> children = new List<Tag>();
        protected internal IList<string> epilog = new List<string>();


        public Tag(string name)
        {
            this.name = name;
        }




        public virtual string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Returns the first child whose name is exactly equal under case-sensitive String.Equals,
        /// or null if there is none.
        /// </summary>
        private Tag find(string name)
        {
            foreach (Tag t in children)
            {
                if (t.name.Equals(name))
                {
                    return t;
                }
            }
            return null;
        }
        public virtual void print(StreamWriter pw)
        {
            foreach (string s in prolog)
            {
                pw.WriteLine(s);
            }
            foreach (Tag t in children)
            {
                t.print(pw);
            }
            foreach (string s in epilog)
            {
                pw.WriteLine(s);
            }
        }



        /// <summary>
        /// Example: this [A,B,C] and other [C,X,A] give [C,A,B], with C and A each sorted against
        /// their counterparts in other, X ignored, and unmatched B kept at the end.
        /// </summary>
        public virtual void sort(Tag other)
        {
            List<Tag> newChildren = new List<Tag>();
            foreach (Tag t in other.children)
            {
                Tag q = this.find(t.name);
                if (q != null)
                {
                    q.sort(t);
                    newChildren.Add(q);
                    // Removing the match lets a repeated name in other pick the next child of that
                    // name, and keeps matched children from being added again at the end.
                    children.Remove(q);
                }
            }
            newChildren.AddRange(children);
            children = newChildren;
        }

        /// <summary>
        /// Overwrites the file; each level adds two spaces, so with padding "" the root gets none
        /// and its children two.
        /// </summary>
        public virtual void printNames(string file, string padding)
        {
            using (StreamWriter pw = new StreamWriter(file))
            {
                printNames(pw, padding);
            }
        }

        private void printNames(StreamWriter pw, string padding)
        {
            pw.WriteLine(padding + name);
            foreach (Tag child in children)
            {
                child.printNames(pw, padding + "  ");
            }
        }

    }
}
