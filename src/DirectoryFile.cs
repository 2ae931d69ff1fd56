/*
 * Holds one name string behind a plain get and set property.
 */
namespace SBDataMap
{
    class DirectoryFile
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
