/*
 * Builds the text for the deletion dialogs and shows them: the confirmation, the per-item error,
 * and the summary of items refused for permission reasons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Utils;
using NORSALIO.Common;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations {
    public class FileFolderDeleterMessagesUtil : IFileFolderDeleterMessagesUtil {
        /// <summary>
        /// The heading names the kinds and counts of items through FileFolderMessage.Construct. It
        /// is followed by at most 10 listed paths.
        /// </summary>
        public void ShowDeleteFailedError(IList files, IList folders) {
            var sb =
                new StringBuilder().AppendFormat(
                    "The following {0} were not deleted\r\n" +
                    "because somebody has modified your permissions in a concurrent session.\r\n",
                    FileFolderMessage.Construct(files.Count, folders.Count));

            AppendFilesFolders(sb, folders, files, 10);
            NORSALIO.Common.Show.Error(sb.ToString());
        }

        /// <summary>
        /// Appends items until the shared count reaches the limit. Because count is passed by ref,
        /// the second call continues from where the first stopped.
        /// </summary>
        private static void AppendPathItems(StringBuilder sb, IList items, int limit, ref int count) {
            IEnumerator e = items.GetEnumerator();
            while (count < limit && e.MoveNext()) {
                var item = (string)e.Current;
                sb.Append("\r\n   - ").Append(item);
                count++;
            }
        }

        /// <summary>
        /// Folders are listed before files under one shared limit. With 3 folders, 12 files and
        /// limit 10: all 3 folders and 7 files are listed, then "and 5 more (not listed above)".
        /// </summary>
        private static void AppendFilesFolders(StringBuilder sb, IList folders, IList files, int limit) {
            int count = 0;
            AppendPathItems(sb, folders, limit, ref count);
            AppendPathItems(sb, files, limit, ref count);
            if (files.Count + folders.Count > limit)
                sb.Append(
                    string.Format("\r\nand {0} more (not listed above)",
                                  files.Count + folders.Count - limit));
        }

        public void ShowUnrecognizedError(string path, string message, bool isFolder) {
            string errorMsg = string.Format("Error deleting {0} {1}.\r\nError details: {2}",
                                            isFolder ? "folder" : "file", path, message);
            Show.Error(errorMsg);
        }

        public bool ConfirmDeletion(IList<IModelEntry> itemsToDelete) {
            // A single item is named in quotes, as in 'report.txt'; with more items the text reads
            // "the selected".
            string singleItemName =
                itemsToDelete.Count == 1 ? string.Concat('\'', itemsToDelete[0].Name, '\'') : "the selected";
            string msg = FileFolderMessage.Format("Are you sure you want to delete {1} {0}?",
                                                  itemsToDelete, singleItemName);
            // Only a Yes answer lets the deletion go ahead; closing the dialog counts as No.
            return Show.Confirm(msg, "Confirm deletion") == DialogResult.Yes;
        }
    }
}
