/*
 * Orders two files by the one attribute column chosen at construction. It is the file half of the
 * mixed files-and-folders sort.
 */
namespace NORSALIO.Browser.View.Sorting
{
    using System;
    using System.Collections.Generic;
    
    using NORSALIO.Browser.Model;
    using NORSALIO.Browser.View.FilesPane;
    
    
    /// <summary>
    /// Compares files according the given attribute column
    /// </summary>
    internal class FilesComparer : IComparer<IFile>
    {
        VisibleColumns compareColumn;
        
        public FilesComparer(VisibleColumns compareColumn)
        {
            this.compareColumn = compareColumn;
        }
        
        /// <summary>
        /// Calls CompareTo on the matching property of both files, so the sign follows that
        /// property type's own ordering. No direction reversal happens here.
        /// </summary>
        public int Compare(IFile file1, IFile file2)
        {
            //switch by column type
            switch (compareColumn)
            {
                case VisibleColumns.NAME:
                    return file1.Name.CompareTo(file2.Name);
                case VisibleColumns.TYPE:
                    return file1.Type.CompareTo(file2.Type);
                case VisibleColumns.SIZE:
                    return file1.Size.CompareTo(file2.Size);
                case VisibleColumns.MODIFIED:
                    return file1.Modified.CompareTo(file2.Modified);
                case VisibleColumns.CREATED:
                    return file1.Created.CompareTo(file2.Created);
                // Any column value not listed above ends here with an ArgumentException instead of
                // an arbitrary order.
                default:
                    throw new ArgumentException("Unsupported column type", "column");
            }
        }
    }
}
