/*
 * Shows a form listing the folders and files reached by traversing a folder transfer, and keeps
 * each file row's icon and tooltip in step with its status. Init must run before the visitor
 * methods, which rely on the paths it stores. Traverse calls back the two Visit methods, which add
 * rows and recurse into subfolders. Each folder seen is recorded in folderIndex and subscribed to
 * its SubItemStatusChanged event, whose handler finds the file's row by its Tag. Dispose undoes
 * those subscriptions and disposes the form.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.Items;
using log4net;

namespace NORSALIO.TransferManager.Transfers
{
    public class TransferDetailsController : ITransferDetailsControllerInit, ITransferDetailsController, IDisposable, ITransferItemVisitor
    {
        public event EventHandler FormClose;

        /// <summary>
        /// Maps each subscribed folder to its row index; its keys are also the set Dispose walks to
        /// unsubscribe.
        /// </summary>
        private readonly Hashtable folderIndex = new Hashtable();
        private readonly TransferItemTypeRecognizer recognizer = new TransferItemTypeRecognizer();
        private IFolderTransferItem targetFolder;
        private TransferDetailsForm form;
        private IExtListView view;
        private ITransferPaths folderPaths;

        public TransferDetailsController()
        {
            form = new TransferDetailsForm();
            // Closing the form is passed on as this controller's FormClose event.
            form.Closed += OnFormClosed;
            view = form.ListView;
        }

        public IFolderTransferItem Folder
        {
            get { return targetFolder; }
        }

        public void ShowForm()
        {
            form.Show();
            form.BringToFront();
        }

        private static string GetToolTip(ITransferItem uploadItem)
        {
            string status = UploadItemDescriptor.GetStatusDescription(uploadItem);
            // Statuses without a description, such as pending, give an empty tooltip instead of
            // null.
            if (status != null) return status;

            return string.Empty;
        }

        public void Init(IFolderTransferItem folder, ITransferPaths paths)   
        {
            targetFolder = folder;
            form.SourceFolderPath = paths.SourcePath;
            form.DestinationPath = paths.DestinationPath;
            folderPaths = paths;
            // The root folder has no row of its own, so it is indexed as -1.
            AddFolderToIndex(folder, -1);
            // пошли по всей папке
            WalkFolder(folder);
        }

        private void WalkFolder(IFolderTransferItem folder)
        {
            folder.Traverse(this);
        }

        public void VisitFolderTransferItem(IFolderTransferItem folder)
        {
            IconedListViewItem row = new IconedListViewItem(view);
            // Needed so the bold font set on the path sub-item below is not overridden by the
            // row's own style.
            row.UseItemStyleForSubItems = false;
            // Sub-item 1 keeps empty text and carries the icon; the path goes into sub-item 2.
            row.SubItems.Add(string.Empty);
            ListViewItem.ListViewSubItem deskSubItemFolder = row.SubItems.Add(folderPaths.GetShortPath(folder) + "\\");
            deskSubItemFolder.Font = FontUtils.CreateFont(deskSubItemFolder.Font, FontStyle.Bold);
            // Folder rows always use icon 0, the same index UploadItemDescriptor gives files with
            // no listed status.
            row.SetSubItemIconIndex(1, 0);
            view.AddItems(New.List(row));          
            // The row is added before WalkFolder runs, so a folder's files and subfolders appear
            // beneath it.
            AddFolderToIndex(folder, row.Index);
            WalkFolder(folder);           
        }

        private void AddFolderToIndex(IFolderTransferItem folder, int index)
        {
            folderIndex[folder] = index;
            folder.SubItemStatusChanged += OnFileStatusChanged;
        }

        private void OnFileStatusChanged(int index, ITransferItem transferItem, TransferStatus prevStatus)
        {
            // Only file rows are updated; folder rows keep their fixed icon.
            if (recognizer.IsFolder(transferItem))
                return;
            IFolderTransferItem folder = transferItem.Parent;
            if (folderIndex.ContainsKey(folder))
            {
                // The file's row is looked up by its tag, since subfolder rows may lie between
                // the folder's row and the file's row.
                IconedListViewItem item = FindFileRow(transferItem);
                if (item != null)
                {
                    item.SetSubItemIconIndex(1, UploadItemDescriptor.GetFileIconIndex(transferItem));
                    item.ToolTipText = GetToolTip(transferItem);
                }
            }
        }

        private IconedListViewItem FindFileRow(ITransferItem transferItem)
        {
            foreach (IconedListViewItem item in view.Items)
            {
                // Only file rows carry a Tag, so folder rows never match; the scan is linear in
                // the number of rows.
                if (ReferenceEquals(item.Tag, transferItem))
                    return item;
            }
            return null;
        }

        public void VisitFileTransferItem(IFileTransferItem file)
        {
            IconedListViewItem row = new IconedListViewItem(view);
            row.SubItems.Add(string.Empty);
            row.SubItems.Add(folderPaths.GetShortPath(file));
            // The Tag ties this row to its item so FindFileRow can locate it on later status
            // changes; Dispose clears it again.
            row.Tag = file;
            row.SetSubItemIconIndex(1, UploadItemDescriptor.GetFileIconIndex(file));
            row.ToolTipText = GetToolTip(file);           
            view.AddItems(New.List(row));
        }

        private void OnFormClosed(object sender, EventArgs e)
        {
            Fire.Event(FormClose, this, e);
        }

        public void Dispose()
        {
            // Unsubscribing from every indexed folder, the root included, stops later status
            // changes from calling into this controller.
            foreach (IFolderTransferItem deskUploadItem in folderIndex.Keys)
            {
                deskUploadItem.SubItemStatusChanged -= OnFileStatusChanged;
            }
            folderIndex.Clear();

            foreach (IconedListViewItem item in view.Items)
            {
                item.Tag = null;
            }
            form.Closed -= OnFormClosed;
            form.Dispose();
        }
    }    
}
