/*
 * Locates the Drafts and Outbox MAPI folders and the IThruFolder.
 */
using NORSALIO.Outlook.MyDistrib.Folder;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main
{
    public interface IFolderLookup
    {
        MAPIFolder GetDraftsFolder();

        IThruFolder GetTHRUFolder();

        MAPIFolder GetOutboxFolder();
    }
}
