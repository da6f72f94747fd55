/*
 * Ranks folders first by kind and then by column value. Root model folders come first, search
 * folders last, and file-system folders go before other kinds. Among file-system folders the
 * desktop leads, drives go before non-drives, and special folders go before plain ones. Only
 * folders of equal rank reach the column comparison, where two drives are wrapped so that each
 * drive's name is its path root.
 */
namespace NORSALIO.Browser.View.Sorting
{
    using System;
    using System.Collections.Generic;
    using NORSALIO.Browser.Model;
    using NORSALIO.Browser.Model.FS;
    using NORSALIO.Browser.Model.Search;
    using NORSALIO.Browser.View.FilesPane;
    using NORSALIO.Common;
    
    internal class FoldersComparer : IComparer<IFolder>
    {
        readonly VisibleColumns compareColumn;
        
        /// <param name="compareColumn">The compare column.</param>
        public FoldersComparer(VisibleColumns compareColumn)
        {
            this.compareColumn = compareColumn;
        }
        
        /// <summary>
        /// The checks run in this order and the first match wins. For a search folder f1 and a
        /// file-system folder f2, neither is a root, so the SearchFolder test returns 1 and the
        /// search folder sorts after.
        /// </summary>
        public int Compare(IFolder f1, IFolder f2)
        {
            if (f1 is IRootModelFolder) return -1;
            if (f2 is IRootModelFolder) return 1;
            if (f1 is SearchFolder) return 1;
            if (f2 is SearchFolder) return -1;
            if (f1 is FSFolder && f2 is FSFolder) return CompareFSFolders((FSFolder)f1, (FSFolder) f2);
            if (f1 is FSFolder) return -1;
            if (f2 is FSFolder) return 1;
            
            return CompareFoldersWithSameType(f1, f2);
        }
        
        int CompareFSFolders(FSFolder f1, FSFolder f2)
        {
            if (f1.IsDesktop) return -1;
            if (f2.IsDesktop) return 1;
            // A drive on either side goes to CompareDrives, which settles a drive against a
            // non-drive before the special-folder rules are reached.
            if (f1.Type == FileFolderType.Drive || f2.Type == FileFolderType.Drive)
                return CompareDrives(f1, f2);
            if (f1.IsSpecial && f2.IsSpecial) return CompareFoldersWithSameType(f1, f2);
            if (f1.IsSpecial) return -1;
            if (f2.IsSpecial) return 1;
            return CompareFoldersWithSameType(f1, f2);
        }

        /// <summary>
        /// Puts a drive ahead of a non-drive. Two drives are compared through DriveWrapper, so on
        /// the NAME column the drive paths C:\data and D:\ compare as the roots C:\ and D:\.
        /// </summary>
        int CompareDrives(FSFolder f1, FSFolder f2)
        {
            if(f1.Type == FileFolderType.Drive && f2.Type != FileFolderType.Drive)
            {
                return -1;
            }
            else if(f1.Type != FileFolderType.Drive && f2.Type == FileFolderType.Drive)
            {
                return 1;
            }

            //Utilizing that the IFolder used is not really needed for something
            //other than it needs to return the drive
            return CompareFoldersWithSameType(new DriveWrapper(f1), new DriveWrapper(f2));
        }
        
        int CompareFoldersWithSameType(IFolder folder1, IFolder folder2)
        {
            //switch by column type
            switch (compareColumn)
            {
                case VisibleColumns.NAME:
                    return folder1.Name.CompareTo(folder2.Name);
                // On the TYPE and SIZE columns folders are ordered by Name, the same as for NAME.
                case VisibleColumns.TYPE:
                    return folder1.Name.CompareTo(folder2.Name);
                case VisibleColumns.SIZE:
                    return folder1.Name.CompareTo(folder2.Name);
                case VisibleColumns.MODIFIED:
                    return folder1.Modified.CompareTo(folder2.Modified);
                case VisibleColumns.CREATED:
                    return folder1.Created.CompareTo(folder2.Created);
                default:
                    throw new ArgumentException("Unsupported column type", "column");
            }
        }
        
        /// <summary>
        /// Presents a drive as an IFolder whose Name is the root of the drive's path. Every other
        /// member, including both Accept overloads, passes straight through to the wrapped drive.
        /// </summary>
        private class DriveWrapper : IFolder
        {
            FSFolder drive;
            
            public DriveWrapper(FSFolder drive)
            {
                this.drive = drive;
            }
            
            public void Accept(IFolderVisitor visitor)
            {
                visitor.Visit(drive);
            }
            
            public IModelEntryKey Key
            {
                get
                {
                    return drive.Key;
                }
            }
            
            public string Name
            {
                get
                {
                    return System.IO.Path.GetPathRoot(drive.Path);
                }
            }
            
            public string DisplayName
            {
                get
                {
                    return drive.DisplayName;
                }
            }
            
            public UniversalDateTime Created
            {
                get
                {
                    return drive.Created;
                }
            }
            
            public UniversalDateTime Modified
            {
                get
                {
                    return drive.Modified;
                }
            }
            
            public void Accept(IModelEntryVisitor visitor)
            {
                visitor.Visit(drive);
            }
        }
    }
}
