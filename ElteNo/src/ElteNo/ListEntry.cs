/*
 * A tree node with a name, a folder flag, child nodes and a free Tag object. Each node keeps a
 * private link to its parent so that its depth can be worked out.
 */
using System.Collections.Generic;

namespace ElteNo
{
    /// <summary>
    /// Fairly generic Tree entry
    /// </summary>
   public class ListEntry
    {
        public List<ListEntry> subEntries = new List<ListEntry>();
        public string name;
        public bool isFolder;
        private ListEntry entryParent;
        public object Tag;

        public ListEntry(string sName, ListEntry parent, bool bIsFolder)
        {
            isFolder = bIsFolder;
            name = sName;
            entryParent = parent;
        }

        /// <summary>
        /// The isFolder field keeps its default of false here.
        /// </summary>
        public ListEntry(string sName, ListEntry parent)
        {
            name = sName;
            entryParent = parent;
        }

        /// <summary>
        /// Counts the steps up the parent chain by recursion. A root returns 0, its child 1 and a
        /// grandchild 2; SearchBox indents each entry by this depth.
        /// </summary>
        public int getLevel()
        {
            if (entryParent != null)
                return entryParent.getLevel()+1;
            else
                return 0;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
