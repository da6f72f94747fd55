/*
 * Handles in-place renaming of files and folders in the explorer. OnBeforeRename cancels renames
 * that CanRename refuses and sets the name length limit. OnAfterRename calls PerformRename, which
 * sends the new name to the server and cancels the edit when nothing valid changed or the server
 * refused. A server refusal is passed through the invoker to DispatchAndShowError, which may
 * refresh the parent folder and start the edit again through RenameAction.
 */
using System;
using System.ComponentModel;
using NORSALIO.Browser;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Browser.Utils;
using NORSALIO.Browser.View;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
    public class Renamer : IRenamer
    {
        private IFTHWebServiceFactory serviceFactory;
        private IExplorerMediator explorer;
        private ISynchronizeInvoke invoker;
        /// <summary>
        /// Called to reopen editing of an entry after a name clash or an illegal name. It is
        /// assigned from outside through RenameAction.
        /// </summary>
        private Action<IModelEntry> Rename = Do.NothingWith<IModelEntry>();

        public Renamer(IFTHWebServiceFactory serviceFactory, IExplorerMediator explorerMediator,
                       ISynchronizeInvoke invoker)
        {
            this.serviceFactory = serviceFactory;
            this.explorer = explorerMediator;
            this.invoker = invoker;
        }


        public Action<IModelEntry> RenameAction
        {
            get { return Rename; }
            set { Rename = value; }
        }

        public void OnBeforeRename(RenameEventArgs args)
        {
            if (!CanRename.Entry(args.Entry))
            {
                args.Cancel = true;
            }
            // Folders and other entries allow 256 characters, and files are cut to 200.
            args.MaxNameLength = 256;
            args.Entry.Accept(Do.WithFile(delegate(IFile e)
                                              {
                                                  args.MaxNameLength = 200;
                                              }));
        }

        public void OnAfterRename(RenameEventArgs args)
        {
            bool successfulRename = PerformRename(args.Entry, args.Name);
            if (!successfulRename)
            {
                args.Cancel = true;
            }
        }

        private bool PerformRename(IModelEntry entry, string newName)
        {
            bool result = true;
            // A null name leaves result true, so no request is sent and the edit is not cancelled.
            if (newName != null)
            {
                FileFolderRenamer service = new FileFolderRenamer(
                    serviceFactory.CreateWebService(ServerKeys.Default));
                try
                {
                    // Both names are trimmed before comparing. Renaming "Report " to "Report", or
                    // to "   ", sends nothing and returns false, which cancels the edit.
                    if (entry != null && entry.Name.Trim() != newName.Trim() && newName.Trim() != "")
                    {
                        service.Rename(entry, newName);
                        // The model hears of the change only after the server call returns without
                        // throwing.
                        explorer.Model.EntryUpdated(entry);
                    }
                    else
                        result = false;
                }
                catch (RenameException e)
                {
                    // An empty NewName cancels the edit quietly, with no message.
                    if (e.NewName == "")
                    {
                        result = false;
                    }
                    else
                    {
                        // The message and any reopened edit are dispatched asynchronously through
                        // the invoker instead of running inside this rename callback.
                        Call.Using(invoker).Async(new BinaryAction<IModelEntry, RenameException>(DispatchAndShowError), entry,
                                                  e);
                        result = false;

                        // A deleted item or a lost permission means the parent listing is out of
                        // date, so it is reloaded without a message.
                        if (e.FailReason == RenameFailReason.ITEM_DELETED ||
                            e.FailReason == RenameFailReason.BAD_PERMISSIONS)
                        {
                            explorer.SilentRefreshParent(entry);
                        }
                    }
                }
            }
            return result;
        }


        private void DispatchAndShowError(IModelEntry entry, RenameException ex)
        {
            // An unknown failure is judged by the wrapped inner exception instead of the rename
            // exception itself.
            if (ex.FailReason == RenameFailReason.UNKNOWN_ERROR)
            {
                HandleError(entry, ex.InnerException);
                return;
            }

            Show.Error(ex);

            // For a name clash, the parent is refreshed if needed, then the entry is opened for
            // renaming again so the user can pick another name.
            if (ex.FailReason == RenameFailReason.NAME_IS_NOT_UNIQUE)
            {
                ProcessNameNotUniqueError(ex);
                Rename(ex.ToRename);
            }

            if (ex.FailReason == RenameFailReason.ILLEGAL_NAME)
            {
                Rename(ex.ToRename);
            }
        }

        private void HandleError(IModelEntry entry, Exception e)
        {
            if (e is ServerChangedException)
            {
                Show.Warn(
                    "THRU Ticket authentication server has been reconfigured\n" +
                    "to work with another THRU server.\n\n" +
                    "Folders structure will now be re-loaded.\n\n" +
                    "Please contact your administrator for more information.");
                explorer.Controller.Login(ServerKeys.Default);
            }
            else if (e is UserNotLoggedInException)
            {
                Show.Warn("You must log in to rename files and folders.");
            }
            else
            {
                string messageTemplate = "Error renaming this {0}.";
                Show.Error(
                    FileFolderMessage.Format(messageTemplate, CollectionUtils.New.List(entry)),
                    e);
            }
        }

        /*
            1. find folder with the same name
               a. if found ok
               b. if not found refresh parent folder
        */

        protected void ProcessNameNotUniqueError(RenameException ex)
        {
            if (!FindFolderWithSameName(ex.ToRename, ex))
            {
                explorer.SilentRefreshParent(ex.ToRename);
            }
        }

        /// <summary>
        /// Only folders among the siblings are compared, with both names trimmed. A sibling file
        /// that has the clashing name counts as not found, which leads to a refresh.
        /// </summary>
        private bool FindFolderWithSameName(IModelEntry renamedFolder, RenameException ex)
        {
            var siblings = explorer.Model.GetSiblings(renamedFolder);
            bool folderFound = false;
            foreach (IModelEntry entry in siblings)
            {
                entry.Accept(new ModelEntryVisitor(delegate(IFile e) { }, delegate(IFolder folder)
                    {
                        if (folder.Name.Trim().Equals(ex.NewName.Trim()))
                        {
                            folderFound = true;
                        }
                    }));
            }
            return folderFound;
        }
    }
}
