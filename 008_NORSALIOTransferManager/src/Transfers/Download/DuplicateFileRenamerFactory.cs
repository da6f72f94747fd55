/*
 * Picks the renamer info behind each new DuplicateFileRenamer from the
 * OverrideExistingFilesOnDownload setting, which is read again on every call. When overriding is
 * on, the Disabled variants are used. Otherwise files get the default FILES_AND_FOLDERS mode and
 * folders end up in FILES_ONLY mode.
 */
using NORSALIO.TransferManager.Config;

namespace NORSALIO.TransferManager.Transfers.Download
{
    public class DuplicateFileRenamerFactory : IDuplicateFileRenamerFactory
    {
        private readonly ITMConfigurationModel config;
        public DuplicateFileRenamerFactory(ITMConfigurationModel config)
        {
            this.config = config;
        }

        #region IDuplicateFileRenamerFactory Members

        public IDuplicateFileRenamer GetRenamerForFolder(string folderName)
        {
            if (config.OverrideExistingFilesOnDownload)
                return new DuplicateFileRenamer(new DisabledFolderRenamerInfo(folderName));
            else
                return new DuplicateFileRenamer(new FolderRenamerInfo(folderName){CheckMode = DuplicatesCheckMode.FILES_ONLY});
        }

        public IDuplicateFileRenamer GetRenamerForFile(string fileName)
        {
            if (config.OverrideExistingFilesOnDownload)
                return new DuplicateFileRenamer(new DisabledFileRenamerInfo(fileName));
            else
                return new DuplicateFileRenamer(new FileRenamerInfo(fileName));
        }

        #endregion
    }
}
