/*
 * Wraps an OpenFileDialog as a transfer destination dialog. It lets the user pick one or more
 * existing files, starting in the Personal folder. Show turns an InvalidOperationException from
 * the dialog into an error message and a Cancel result. SelectedItems returns a new list copied
 * from the dialog's file names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
    public class SelectFilesDialog : ITransferDestinationDialog
    {
        private OpenFileDialog dialog;

        public SelectFilesDialog()
        {
            dialog = new OpenFileDialog();
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            dialog.DereferenceLinks = false;
            // Goes through the RootFolder setter, which turns the special folder into a path for
            // InitialDirectory.
            RootFolder = Environment.SpecialFolder.Personal;
            dialog.Multiselect = true;
            // The dialog does not restore the process's current directory after it closes.
            dialog.RestoreDirectory = false;
        }

        public DialogResult Show()
        {
            try
            {
                return dialog.ShowDialog();
            }
            catch (InvalidOperationException ex)
            {
                global::NORSALIO.Common.Show.Error("Error selecting files.", ex);
                return DialogResult.Cancel;
            }
        }

        public IList<string> SelectedItems
        {
            get { return new List<string>(dialog.FileNames); }
        }

        public string Description
        {
            set { dialog.Title = value; }
        }

        public Environment.SpecialFolder RootFolder
        {
            set { dialog.InitialDirectory = Environment.GetFolderPath(value); }
        }
    }
}
