/*
 * Deletes a user-selected list of files and folders on the server and removes them from the
 * explorer model. Delete asks for confirmation, then runs a private Deleter visitor on each entry
 * under a wait cursor. The Deleter reports access-denied failures back through its return value
 * and its WasFolder and Path properties. Those failures are collected and shown in one message at
 * the end, while other errors are shown one item at a time. If a removal changed the model's
 * current folder, the browser is refreshed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using NORSALIO.Browser;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using System.Web.Services.Protocols;
namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations {
    public class FileFolderDeleter : IFileFolderDeleter {
        private readonly IFTHWebServiceFactory wsFactory;
        private readonly IFileFolderDeleterMessagesUtil messageUtil;
        private readonly IExplorerMediator explorer;
        public FileFolderDeleter(IFTHWebServiceFactory wsFactory, IFileFolderDeleterMessagesUtil messageUtil, IExplorerMediator explorerMediator) {
            this.wsFactory = wsFactory;
            this.messageUtil = messageUtil;
            explorer = explorerMediator;
        }
        /// <summary>
        /// The asserts only act in debug builds. A user who declines the confirmation leaves
        /// everything untouched.
        /// </summary>
        public void Delete(IList<IModelEntry> itemsToDelete) {
            Debug.Assert(itemsToDelete != null, "ItemsToDelete cannot be null");
            Debug.Assert(itemsToDelete.Count > 0, "ItemsToDelete cannot be empty");
            if (!messageUtil.ConfirmDeletion(itemsToDelete)) {
                return;
            }
            using (WaitCursor.Global()) {
                try {
                    // These lists hold only the entries the server refused with ACCESS_DENIED.
                    // Other failures have already been reported by the Deleter and do not appear
                    // here.
                    List<string> undeletedFiles = new List<string>();
                    var undeletedFolders = new List<string>();
                    var service = wsFactory.CreateWebService(ServerKeys.Default);
                    var model = explorer.Model;
                    // The current folder is remembered because removing a deleted folder from the
                    // model can change it. That change is detected below.
                    var saveFolder = model.CurrentFolder;
                    // A single Deleter is reused for every entry. Its Path and WasFolder values
                    // describe only the entry it handled last.
                    var deleter = new Deleter(service, model, messageUtil);
                    foreach (IModelEntry entry in itemsToDelete) {
                        if (!deleter.Delete(entry)) {
                            if (deleter.WasFolder)
                                undeletedFolders.Add(deleter.Path);
                            else
                                undeletedFiles.Add(deleter.Path);
                        }
                    }
                    if (undeletedFiles.Count > 0 || undeletedFolders.Count > 0) {
                        messageUtil.ShowDeleteFailedError(undeletedFiles, undeletedFolders);
                    }
                    if (saveFolder != model.CurrentFolder) {
                        explorer.Browser.Refresh(model.CurrentFolder);
                    }
                } catch (UserNotLoggedInException) {
                }
            }
        }
        /// <summary>
        /// Visitor that deletes one entry at a time. Delete returns false only for an access-denied
        /// SOAP fault; for other handled errors it returns true after showing a message.
        /// </summary>
        private class Deleter : IModelEntryVisitor {
            private IFTHWebService service;
            private IModelUpdate model;
            bool wasFolder = false;
            private IFileFolderDeleterMessagesUtil messageUtil;
            private string path;
            public Deleter(IFTHWebService service, IModelUpdate model, IFileFolderDeleterMessagesUtil messageUtil) {
                this.service = service;
                this.model = model;
                this.messageUtil = messageUtil;
            }
            public bool WasFolder { get { return wasFolder; } }
            public string Path { get { return path; } }
            public bool Delete(IModelEntry entry) {
                bool result;
                // Path starts as the entry's display name and is replaced by the full server path
                // once Visit has fetched it. A failure before that point reports the plain name.
                path = entry.Name;
                try {
                    entry.Accept(this);
                    result = true;
                } catch (SoapException e) {
                    int errorCode = WSExceptions.ExtractExceptionId(e);
                    if (errorCode == (int)ServerErrorCode.ACCESS_DENIED) {
                        result = false;
                    } else {
                        messageUtil.ShowUnrecognizedError(path, e.Message, wasFolder);
                        result = true;
                    }
                } catch (ServerChangedException) {
                    throw;
                } catch (UserNotLoggedInException) {
                    throw;
                } catch (Exception e) {
                    messageUtil.ShowUnrecognizedError(path, e.Message, wasFolder);
                    result = true;
                }
                return result;
            }
            public void Visit(IFile file) {
                wasFolder = false;
                file.Accept(Do.WithTHRUFile(thruFile => {
                    path = service.GetFilePath(thruFile.Data.FileID);
                    service.DeleteFile(thruFile.Data.FileID);
                    // The entry is removed under both its folder-view key and its search-result
                    // key, so it disappears from whichever views still list it.
                    RemoveFromModel(THRUFileKey.FromData(thruFile.Data));
                    RemoveFromModel(SearchResultKey.FromData(thruFile.Data));
                }));
            }
            private void RemoveFromModel(IModelEntryKey key) {
                // The lookup first means a key that is not in the model, for example no search
                // result, is simply skipped.
                if (model.GetEntry(key) != null) {
                    model.Remove(key);
                }
            }
            public void Visit(IFolder folder) {
                wasFolder = true;
                folder.Accept(Do.WithTHRUFolder(thruFolder => {
                    path = service.GetFolderPath(thruFolder.Data.FolderID);
                    service.DeleteFolder(thruFolder.Data.FolderID);
                    RemoveFromModel(THRUFolderKey.FromData(thruFolder.Data));
                    RemoveFromModel(SearchResultKey.FromData(thruFolder.Data));
                }));
            }
        }
    }
}
