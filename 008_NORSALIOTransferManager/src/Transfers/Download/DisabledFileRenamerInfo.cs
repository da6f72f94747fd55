/*
 * Builds file renamer info with its duplicate check mode fixed to FOLDERS_ONLY instead of
 * FILES_AND_FOLDERS.
 */
namespace NORSALIO.TransferManager.Transfers.Download
{
    public class DisabledFileRenamerInfo : FileRenamerInfo
    {
        public DisabledFileRenamerInfo(string fileName)
            : base(fileName, DuplicatesCheckMode.FOLDERS_ONLY)
        { }
    }
}
