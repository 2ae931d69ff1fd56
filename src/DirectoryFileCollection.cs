/*
 * Stores DirectoryFile items looked up by their Name, plus an integer handle set at construction
 * and exposed read-only as ID.
 */
using System.Collections.ObjectModel;

namespace SBDataMap
{
    class DirectoryFileCollection : KeyedCollection<string, DirectoryFile>
    {
        private int id;

        public int ID
        {
            get { return id; }
        }

        /// <summary>
        /// ID stays zero here.
        /// </summary>
        public DirectoryFileCollection() { }

        public DirectoryFileCollection(int handle)
        {
            id = handle;
        }

        /// <summary>
        /// Adding a second item with an equal Name throws ArgumentException.
        /// </summary>
        protected override string GetKeyForItem(DirectoryFile item)
        {
            return item.Name;
        }
    }
}
