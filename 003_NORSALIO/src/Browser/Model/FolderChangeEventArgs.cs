/*
 * Carries a folder together with a read-only collection of its children, both set once in the
 * constructor and exposed only through getters.
 */
using System.Collections.ObjectModel;

namespace NORSALIO.Browser.Model
{
    public class FolderChangeEventArgs
    {
        private IFolder folder;
        private ReadOnlyCollection<IModelEntry> children;

        /// <summary>
        /// Neither argument is checked, so null values reach the getters unchanged.
        /// </summary>
        public FolderChangeEventArgs(IFolder folder, ReadOnlyCollection<IModelEntry> children)
        {
            this.folder = folder;
            this.children = children;
        }

        public IFolder Folder
        {
            get { return folder; }
        }

        public ReadOnlyCollection<IModelEntry> Children
        {
            get { return children; }
        }
    }
}
