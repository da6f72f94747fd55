/*
 * Turns download failures into user-facing error texts and shows each one through Show.Error. Some
 * messages pass the transfer manager form handler as the owner and others do not. The general
 * error entry point picks one of three wordings, depending on whether the failed item is a folder
 * and whether it has a parent. The not-enough-space text counts files and folders from the
 * exception's task list. The permission message lists folders first and then files, one path per
 * line.
 */
using System;
using System.Collections.Generic;
using System.Text;

using NORSALIO.Common;
using NORSALIO.Browser.Utils;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Download
{
    /// <summary>
    /// Download-specific tranfer error utils.
    /// </summary>
    public class DownloadErrorMessageUtils : ITransferErrorMessageUtils, IDownloadErrorMessageUtils, IBadFolderMessage
    {
        /// <summary>
        /// Fixed text with no parameters, shown when the chosen local target folder is rejected.
        /// </summary>
        public void ShowBadFolderErrorMessage()
        {
            Show.Error("Files and folders cannot be downloaded to the selected folder.\nPlease select another folder to download to.\n\nPlease contact your administrator for more information.");
        }

        /// <summary>
        /// Names the item's remote path, not the missing local folder.
        /// </summary>
        public void ShowDirectoryNotFoundErrorMessage(ITransferItem item)
        {
            Show.Error(ApplicationController.TransferManagerFormHandler, string.Format(
                "Download of the following item has been interrupted\r\nbecause its destination folder could not be found.\r\n\r\n{0}",
                item.RemotePath));
        }

        /// <summary>
        /// The cases are checked in order. A non-folder with a parent is reported as its parent
        /// folder failing because of that file. A non-folder without a parent gets the plain file
        /// message. A folder gets the folder message.
        /// </summary>
        public void ShowErrorMessage(string message, ITransferItem item)
        {
            TransferItemTypeRecognizer recognizer = new TransferItemTypeRecognizer();
            if (!recognizer.IsFolder(item) && item.Parent != null)
            {
                ShowFolderErrorCausedByFile(message, item);
            }
            else if (!recognizer.IsFolder(item) && item.Parent == null)
            {
                ShowFileDownloadError(message, item);
            }
            else
            {
                if (recognizer.IsFolder(item))
                {
                    ShowFolderError(message, item);
                }
                else
                {
                    ShowFileDownloadError(message, item);
                }
            }
        }
        /// <summary>
        /// When DownloadTasks is null or empty, both counts stay zero. FileFolderMessage.Construct
        /// then receives 0 and 0.
        /// </summary>
        public void ShowNotEnoughSpaceErrorMessage(NotEnoughSpaceException ex)
        {
            System.Diagnostics.Debug.Assert(ex != null);

            int filecount = 0;
            int foldercount = 0;

            if (ex.DownloadTasks != null && ex.DownloadTasks.Count > 0)
            {
                foreach (DownloadTask task in ex.DownloadTasks)
                {
                    // Each task adds to exactly one of the two counts, depending on its IsFolder
                    // flag.
                    if (task.IsFolder)
                        foldercount++;
                    else
                        filecount++;
                }
            }

            // The amount to free is RequiredSpace minus AvailableSpace. For example, 5 GB required
            // and 2 GB available asks the user to free 3 GB.
            string message = string.Format("There is not enough space to download the selected {0}.\r\nSpace available: {1}" +
                    "\r\nSpace required: {2}\r\n\r\nPlease free {3} and try again.",
                    FileFolderMessage.Construct(filecount, foldercount),
                    SizeUtils.GetSizeWithUnits(ex.AvailableSpace),
                    SizeUtils.GetSizeWithUnits(ex.RequiredSpace),
                    SizeUtils.GetSizeWithUnits(ex.RequiredSpace - ex.AvailableSpace));
            Show.Error(message);
        }

        private void ShowFolderErrorCausedByFile(string message, ITransferItem item)
        {
            // Shows the parent folder's remote path together with the failing file's path. The
            // caller has already made sure that Parent is not null.
            string msg = string.Format("Download of the following folder was interrupted due to an error.\r\n\r\nFolder: {0}\r\nFile: {1}" +
                    "\r\nError details: {2}\r\n\r\nYou may try to correct the error and then restart download of this folder.",
                    item.Parent.RemotePath, item.RemotePath, message);
            Show.Error(msg);
        }

        private void ShowFolderError(string message, ITransferItem item)
        {
            string msg = string.Format("Download of the following folder was interrupted due to an error.\r\n\r\nFolder: {0}" +
                    "\nError details: {1}\n\nYou may try to correct the error and then restart download of this folder.", item.RemotePath, message);
            Show.Error(msg);
        }

        private void ShowFileDownloadError(string message, ITransferItem item)
        {
            string msg = string.Format("Download of the following file was interrupted due to an error.\r\n\r\nFile: {0}" +
                    "\r\nError details: {1}\r\n\r\nYou may try to correct the error and then restart download of this file.",
                    item.RemotePath, message);
            Show.Error(ApplicationController.TransferManagerFormHandler, msg);
        }

        /// <summary>
        /// This overload names one file and reports both sizes, but unlike the overload above it
        /// does not compute an amount to free.
        /// </summary>
        public void ShowNotEnoughSpaceErrorMessage(NotEnoughSpaceException ex, ITransferItem item)
        {
            System.Diagnostics.Debug.Assert(ex != null);

            string message = string.Format("There is not enough space to download the following file.\r\nFile: {0}\r\nSpace available: {1}" +
                    "\r\nSpace required: {2}\r\n\r\nDownload of this file has been interrupted.",
                    item.RemotePath,
                    SizeUtils.GetSizeWithUnits(ex.AvailableSpace),
                    SizeUtils.GetSizeWithUnits(ex.RequiredSpace)
                    );

            Show.Error(message);
        }

        /// <summary>
        /// Both lists are sorted in place, so the caller's lists end up reordered. Folders are
        /// appended before files, and the counts come from the same lists.
        /// </summary>
        public void ShowPermissionRevokedError(List<string> folders, List<string> files)
        {
            files.Sort();
            folders.Sort();

            StringBuilder sb = new StringBuilder();
            AppendPathInfo(sb, folders);
            AppendPathInfo(sb, files);

            string itemDesc = FileFolderMessage.Construct(files.Count, folders.Count);
            string error = "You no longer have the permission to download the following {0}:\r\n" +
                "{1}\r\nPlease contact your administrator for more information.";

            Show.Error(ApplicationController.TransferManagerFormHandler, string.Format(error, itemDesc, sb.ToString()));
        }

        /// <summary>
        /// Adds each path followed by CRLF. The list is iterated as strings, so every element must
        /// be a string.
        /// </summary>
        private static void AppendPathInfo(StringBuilder sb, System.Collections.IList folders)
        {
            foreach (string path in folders)
            {
                sb.Append(path).Append("\r\n");
            } 
        }

        /// <summary>
        /// Includes the target folder path and the raw error text as given.
        /// </summary>
        public void HandleTransferAddError(string error, string pathToFolder)
        {
            Show.Error(string.Format("Cannot download files and folders to {0}.\r\nError details: {1}",
                                        pathToFolder, error));
        }

        public void ShowUserLoggedOutErrorMessage()
        {
            string message = "You must be logged in to proceed with download.\r\nPlease set valid connection parameters" +
                    " in the Transfer Manager options.";

            Show.Error(message);
        }
    }
}
