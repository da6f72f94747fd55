/*
 * Renamer info for a folder path, with the same base-name and extension split as the file version.
 * It uses a DirectoryInfo and reports the parent directory as the place to look for duplicates.
 * The DirectoryInfo comes from an overridable factory method, which lets a subclass change what
 * happens once a duplicate is found.
 */
using System;
using System.IO;
using System.Diagnostics;
using NORSALIO.Common.Exceptions;

namespace NORSALIO.TransferManager.Transfers.Download
{
    public class FolderRenamerInfo : RenamerInfo
    {
        private DirectoryInfo info;

        public FolderRenamerInfo(string folderName)
            : this(folderName, DuplicatesCheckMode.FILES_AND_FOLDERS)
        {
        }

        protected FolderRenamerInfo(string folderName, DuplicatesCheckMode checkMode)
        {
            Debug.Assert(folderName != null);

            this.CheckMode = checkMode;
            this.Name = folderName;
            if (DuplicateExists())
            {
                // GetDirInfo is virtual and called from the constructor, so a subclass override
                // runs here before the subclass constructor body.
                this.info = GetDirInfo(folderName);
                // Example: a folder named data.v2 is split into data and .v2, and a folder name
                // without a dot keeps its full name.
                FileNameWithoutExt = info.Extension != "" ? info.Name.Substring(0, info.Name.LastIndexOf(info.Extension)) : info.Name;
                this.Extension = info.Extension;
            }
        }

        protected virtual DirectoryInfo GetDirInfo(string folderName)
        {
            return new DirectoryInfo(folderName);
        }

        public override DirectoryInfo GetDuplicatesDirectory()
        {
            return info.Parent;
        }
    }


    public class DisabledFolderRenamerInfo : FolderRenamerInfo
    {
        public DisabledFolderRenamerInfo(string folderName)
            : base(folderName, DuplicatesCheckMode.FILES_ONLY)
        { }

        /// <summary>
        /// Under FILES_ONLY mode, a duplicate reported by DuplicateExists makes construction throw
        /// FolderCreationException, the type FolderCreationErrorHandler accepts.
        /// </summary>
        protected override DirectoryInfo GetDirInfo(string folderName)
        {
            throw new FolderCreationException();
        }
    }
}
