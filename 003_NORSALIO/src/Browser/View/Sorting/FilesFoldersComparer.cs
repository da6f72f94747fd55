/*
 * Sorts folders and files together in one list, with every folder ahead of every file. Folders are
 * ranked by FoldersComparer and files by FilesComparer, both on the same column. The raw result is
 * negated when the order is descending, and SwitchOrder or the SortOrder property change that
 * direction between calls.
 */
namespace NORSALIO.Browser.View.Sorting
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using NORSALIO.Browser.Model;
    using NORSALIO.Browser.Model.FS;
    using NORSALIO.Browser.View.FilesPane;
    using NORSALIO.Common;
    using NORSALIO.Common.GUI.Sorting;
    
    public class FilesFoldersComparer : IControlledComparer<IModelEntry>
    {
        IComparer<IFolder> foldersComparer;
        
        IComparer<IFile> filesComparer;
        
        System.Windows.Forms.SortOrder sortOrder = System.Windows.Forms.SortOrder.Ascending;
        
        public FilesFoldersComparer(VisibleColumns compareColumn)
        {
            foldersComparer = new FoldersComparer(compareColumn);
            filesComparer = new FilesComparer(compareColumn);
        }
        
        /// <summary>
        /// The direction is applied to the whole result, so descending order also puts folders
        /// after files. For a folder x and a file y, DoCompare gives -1 and this returns 1.
        /// </summary>
        public int Compare(IModelEntry x, IModelEntry y)
        {
            return CorrectDirection(DoCompare(x, y));
        }
        
        int DoCompare(IModelEntry x, IModelEntry y)
        {
            bool aIsFolder = IsFolder(x);
            bool bIsFolder = IsFolder(y);
            if (aIsFolder && bIsFolder)
            { // both folders
                return foldersComparer.Compare((IFolder) x, (IFolder) y);
            }
            else if (aIsFolder)
            {
                return -1;
            }
            else if (bIsFolder)
            {
                return 1;
            }
            return filesComparer.Compare((IFile) x, (IFile) y);
        }
        
        /// <summary>
        /// Only Descending reverses the result; Ascending and None both keep it as it is.
        /// </summary>
        int CorrectDirection(int result)
        {
            if (sortOrder == System.Windows.Forms.SortOrder.Descending)
            {
                return -result;
            }
            else
                return result;
        }
        
        static bool IsFolder(IModelEntry entry)
        {
            return entry is IFolder;
        }
        
        public virtual System.Windows.Forms.SortOrder SortOrder
        {
            get
            {
                return sortOrder;
            }
            set
            {
                sortOrder = value;
            }
        }
        
        /// <summary>
        /// Toggles between the two directions; a current value of None becomes Ascending.
        /// </summary>
        public void SwitchOrder()
        {
            sortOrder = sortOrder == System.Windows.Forms.SortOrder.Ascending 
                ? System.Windows.Forms.SortOrder.Descending 
                    : System.Windows.Forms.SortOrder.Ascending;
        }
    }
}
