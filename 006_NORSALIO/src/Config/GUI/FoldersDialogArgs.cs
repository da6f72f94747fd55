/*
 * Immutable result handed to the folder dialog's close callback. The path is empty when no folder
 * was confirmed and null when the controller closes on error.
 */
using System.Windows.Forms;

namespace NORSALIO.Config.GUI
{
    public class FoldersDialogArgs
    {
        private DialogResult result;
        private string folderPath;

        public FoldersDialogArgs(DialogResult result, string folderPath) {
            this.result = result;
            this.folderPath = folderPath;
        }

        public string FolderPath
        {
            get { return folderPath; }
        }

        public DialogResult Result
        {
            get { return result; }
        }
    }
}
