using System.Windows.Forms;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.WS;

namespace NORSALIO.Browser.Operations.Create
{
    /// <summary>
    /// Creation is tied to THRUFolder parents. This signature accepts no file-system folder.
    /// </summary>
    public interface IFolderCreator
    {
        /// <summary>
        /// Create the THRU-folder (locally through SOAP-requests to server).
        /// </summary>
        /// <param name="parentFolder">Folder where user selected to create new folder</param>
        /// <param name="contents">Direct parent folcer's children</param>
        /// <param name="path">Given path; new folder name is necessarily concatenated to it</param>
        void CreateFolder(THRUFolder parentFolder, System.Collections.Generic.IList<IModelEntry> contents, string path);
    } 
}
