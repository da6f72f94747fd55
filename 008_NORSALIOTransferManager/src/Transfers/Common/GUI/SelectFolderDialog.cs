/*
 * Wraps a FolderBrowserDialog as a transfer destination dialog that opens at the Desktop. Show
 * keeps reopening the dialog until it gets an OK with a non-empty path or a non-OK result. An OK
 * with an empty path, an ArgumentException and an InvalidOperationException each show the
 * bad-folder message and loop again. BadFolderMessage has to be set before Show reaches any of
 * those cases. SelectedItems returns a one-element list holding the last path taken on OK, or null
 * before any.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
    public class SelectFolderDialog : ITransferDestinationDialog
    {
        private FolderBrowserDialog dialog;
        private IBadFolderMessage badFolderMessage;
        public IBadFolderMessage BadFolderMessage
        {
            set { badFolderMessage = value; }
        }
        
        /// <summary>
        /// Updated only when the dialog returns OK, even when the path turns out empty.
        /// </summary>
        private string selectedPath = null;

        public SelectFolderDialog()
        {
            dialog = new FolderBrowserDialog();
            // Both the browse root and the preselected path start at the Desktop.
            RootFolder = Environment.SpecialFolder.Desktop;
            dialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        }

        public DialogResult Show()
        {
            while (true)
            {
                try
                {
                    DialogResult r = dialog.ShowDialog();
                    if (r == DialogResult.OK)
                    {
                        selectedPath = dialog.SelectedPath;
                        if (CollectionUtils.Is.NullOrEmpty(selectedPath))
                        {
                            badFolderMessage.ShowBadFolderErrorMessage();
                            continue;
                        }
                    }
                    // Results other than OK, such as Cancel, return at once without checking the
                    // path.
                    return r;
                }
                catch (ArgumentException)
                {
                    badFolderMessage.ShowBadFolderErrorMessage();
                }
                catch (InvalidOperationException)
                {
                    badFolderMessage.ShowBadFolderErrorMessage();
                }
            }
        }

        public IList<string> SelectedItems
        {
            get
            {
                return new List<string>(new string[] {selectedPath});
            }
        }

        public string Description
        {
            set { dialog.Description = value; }
        }

        public bool AllowCreateFolders
        {
            get {return dialog.ShowNewFolderButton; }
            set {dialog.ShowNewFolderButton = value; }
        }

        public Environment.SpecialFolder RootFolder
        {
            set { dialog.RootFolder = value; }
        }
    }
}
