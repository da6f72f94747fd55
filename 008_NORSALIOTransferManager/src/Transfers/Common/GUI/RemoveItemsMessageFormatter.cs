/*
 * Builds the confirmation text shown before selected transfers are interrupted, from the lists in
 * a RemoveItemsContext. GetMessage joins up to three parts: the active-items paragraph, the
 * distributions paragraph and the closing question. It returns null when there are neither active
 * items nor distributions. When distributions are present, the closing question counts all
 * selected files and folders; otherwise it counts only the active ones. Any TransferType other
 * than UPLOAD produces download wording. The active list shows folders before files, each by local
 * path. Distribution subjects are shortened to 70 characters with dots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using NORSALIO.Browser.Utils;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Distribution;
using NORSALIO.TransferManager.Transfers.Common.Items;
using CollectionUtils = NORSALIO.Common.CollectionUtils;
using StringUtils = NORSALIO.Common.StringUtils;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
    public class RemoveItemsMessageFormatter
    {
        /// <summary>
        /// {0} takes Upload or Download, {1} takes the file/folder phrase and {2} takes the item
        /// list.
        /// </summary>
        private const string MESSAGE_ACTIVE =
                "{0} of the following {1} is in progress.\r\n" +   // "Upload/Download of the following {files and folders} is in progress"
                "\r\n{2}\r\n";                                     // filenames and folders
        private const string MESSAGE_DISTRIBUTIONS =
                "Interrupting upload of the selected {0} will stop sending the following distributions:\r\n" + // {formatted file|folder|file and folders}
                "\r\n{1}\r\n";
        private const string MESSAGE_END =
                "Are you sure you want to interrupt {0} the selected {1}?";         // "{uploading|downloading} this {folder(s)|file(s)|file(s) and folder(s)}


        private TransferType transferType;
        private RemoveItemsContext context;

        public TransferType TransferType
        {
            get { return transferType; }
            set { transferType = value; }
        }

        public RemoveItemsMessageFormatter(RemoveItemsContext context)
        {
            this.context = context;
        }
        
        /// <summary>
        /// Example: UPLOAD, one active file and no distributions gives the active paragraph listing
        /// that file's path, followed by "Are you sure you want to interrupt uploading the selected
        /// ", the phrase for one file, and "?".
        /// </summary>
        public string GetMessage()
        {
            string message = null;
            if (isActiveItems() && isDistributionItems())
            {
                string filesAndFolders =FileFolderMessage.Construct(context.AllFiles.Count, context.AllFolders.Count);
                message = GetTextForActiveItems() + GetTextForDistributions() + GetEndingText(filesAndFolders);
            }
            else if (isActiveItems())
            {
                string filesAndFolders = FileFolderMessage.Construct(context.ActiveFiles.Count, context.ActiveFolders.Count);
                message = GetTextForActiveItems() + GetEndingText(filesAndFolders);
            }
            else if (isDistributionItems())
            {
                string filesAndFolders = FileFolderMessage.Construct(context.AllFiles.Count, context.AllFolders.Count);
                message = GetTextForDistributions() + GetEndingText(filesAndFolders);
            }

            return message;
        }

        /// <summary>
        /// True when either active list is non-null and non-empty.
        /// </summary>
        private bool isActiveItems()
        {
            return !CollectionUtils.Is.NullOrEmptyList(context.ActiveFiles)
                    || !CollectionUtils.Is.NullOrEmptyList(context.ActiveFolders);
        }

        private bool isDistributionItems()
        {
            return !CollectionUtils.Is.NullOrEmptyList(context.AllDistributions);
        }

        private string GetTextForActiveItems()
        {
            string fileFolderText = FileFolderMessage.Construct(context.ActiveFiles.Count, context.ActiveFolders.Count);

            return string.Format(MESSAGE_ACTIVE,
                    transferType == TransferType.UPLOAD ? "Upload" : "Download",
                    fileFolderText,
                    GetListOfUploadingItems(context.ActiveFiles, context.ActiveFolders));
        }

        private string GetTextForDistributions()
        {
            string fileFolderText = FileFolderMessage.Construct(context.AllFiles.Count, context.AllFolders.Count);

            return string.Format(MESSAGE_DISTRIBUTIONS, fileFolderText, GetListOfDistributionSubjects(context.AllDistributions));
        }

        private string GetEndingText(string filesAndFolders)
        {
            return string.Format(MESSAGE_END, transferType == TransferType.UPLOAD ? "uploading" : "downloading", filesAndFolders);
        }

        private string GetListOfDistributionSubjects(List<DistributionCreate> allDistributions)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var distribution in allDistributions)
            {
                // Each subject line uses "\n\n" endings, unlike the "\r\n" used for item lists.
                sb.Append("  - \"").Append(StringUtils.Cut.WithDots(distribution.NotEmptySubject, 70)).Append("\"\n\n");
            }
            return sb.ToString();
        }

        private string GetListOfUploadingItems(List<ITransferItem> activeFiles, List<ITransferItem> activeFolders)
        {
            // Folders come first in the list, followed by files.
            ArrayList files = new ArrayList(activeFolders);
            files.AddRange(activeFiles);

            StringBuilder sb = new StringBuilder();
            foreach (ITransferItem file in files)
            {
                sb.Append("  - ").Append(file.LocalPath).Append("\r\n");
            }
            return sb.ToString();
        }
    }
}
