/*
 * Wraps the folder-creation form. Callers pass validator and creator callbacks, set the parent
 * path, show the dialog and read the name and description. A factory supplies instances.
 */
using System.Windows.Forms;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common.Utils;

namespace NORSALIO.Browser.Operations.Create
{
    /// <summary>
    /// Interface for wrapping form dialog for creating THRUFolder.
    /// </summary>
    public interface ICreateFolderDialog
    {
        void Init( BinaryConverter<string, string, bool> validator, BinaryConverter<string, string, bool> creator );
        DialogResult ShowDialog();

        string FolderName { get; }
        string FolderDescription { get; }
        /// <summary>
        /// Write-only, so callers can set the path but can't read it back.
        /// </summary>
        string ParentFolderPath { set; }
    }    

    public interface ICreateFolderDialogFactory
    {
        ICreateFolderDialog GetDialog();
    }
}
