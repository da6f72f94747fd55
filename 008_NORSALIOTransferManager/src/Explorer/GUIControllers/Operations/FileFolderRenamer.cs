/*
 * Renames files and folders on the server and defines the exception that carries the reason a
 * rename failed. Rename trims and checks the name locally, then runs a Renamer visitor. The
 * Renamer checks that the item still exists and writes the new name into the entry's data before
 * saving it. Because the local name is changed before the save, every failure path runs a
 * NameRestorer visitor first, which puts the old name back. Server error codes are then mapped to
 * a RenameFailReason and a user message.
 */
using System;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Utils;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using System.Web.Services.Protocols;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations {
    /// <summary>
    /// Failure from Rename. It carries the reason, the attempted name and the entry, so callers can
    /// react without parsing the message.
    /// </summary>
    public class RenameException : Exception {
        private RenameFailReason reason;
        private IModelEntry toRename;
        private string newName = "";
        public RenameException(string message, RenameFailReason reason, string newName, IModelEntry toRename) : base(message) {
            this.reason = reason;
            this.newName = newName;
            this.toRename = toRename;
        }
        /// <summary>
        /// Wraps an unexpected exception. The reason is always UNKNOWN_ERROR, and the original
        /// exception is kept as the inner exception.
        /// </summary>
        public RenameException(Exception e, string newName, IModelEntry toRename) : base(e.Message, e) {
            reason = RenameFailReason.UNKNOWN_ERROR;
            this.newName = newName;
            this.toRename = toRename;
        }
        public RenameFailReason FailReason {
            get { return reason; }
        }
        public string NewName {
            get { return newName; }
        }
        public IModelEntry ToRename {
            get { return toRename; }
        }
    }
    public class FileFolderRenamer {
        /// <summary>
        /// Placeholders: {0} and {5} are the item kind, {1} the current name, {2} and {4} the new
        /// name, and {3} the kind at the start of a sentence.
        /// </summary>
        private const string alreadyExistsMsg =
            "Cannot rename {0} '{1}' to '{2}'.\r\n" +
            "{3} '{4}' already exists.\r\n\r\n" +
            "Please specify a different {5} name.";
        private const string accessDeniedMsg =
            "Cannot rename this {0}.\r\n\r\n" +
            "Your access permissions may have been changed\r\n" +
            "in a concurrent session.";
        /// <summary>
        /// {0} appears twice, and both are filled with the same "file" or "folder".
        /// </summary>
        private const string itemRemoved =
            "Cannot rename this {0} because it is no longer available on the server.\r\n" +
            "The {0} may have been deleted or moved in a concurrent session.\r\n\r\n" +
            "The folders structure will be re-loaded.";
        private IFTHWebService service;
        public FileFolderRenamer(IFTHWebService service) {
            this.service = service;
        }
        /// <summary>
        /// The checks run after trimming, so a name made only of spaces fails as empty before the
        /// server is contacted.
        /// </summary>
        public void Rename(IModelEntry toRename, string newName) {
            newName = newName.Trim();
            ValidateName(newName, toRename);
            // The old name is captured before the visitor writes the new one into the entry, so
            // that it can be restored.
            string oldName = toRename.Name;
            try {
                toRename.Accept(new Renamer(newName, service));
            } catch (SoapException e) {
                RestoreOriginalName(toRename, oldName);
                switch (WSExceptions.ExtractExceptionId(e)) {
                    case (int)ServerErrorCode.ACCESS_DENIED:
                        throw new RenameException(AccessDeniedMsg(toRename), RenameFailReason.BAD_PERMISSIONS, newName, toRename);
                    // A folder the server refuses to rename gets the access-denied wording but
                    // keeps its own reason, CANNOT_RENAME.
                    case (int)ServerErrorCode.CANNOT_RENAME_FOLDER:
                        throw new RenameException(AccessDeniedMsg(toRename), RenameFailReason.CANNOT_RENAME, newName, toRename);
                    // File and folder name clashes share one reason and one message.
                    case (int)ServerErrorCode.FILE_ALREADY_EXISTS:
                    case (int)ServerErrorCode.FOLDER_ALREADY_EXISTS:
                        throw new RenameException(NameNotUniqueMsg(newName, toRename), RenameFailReason.NAME_IS_NOT_UNIQUE, newName, toRename);
                    default:
                        throw new RenameException(e, newName, toRename);
                }
            } catch (UserNotLoggedInException) {
                RestoreOriginalName(toRename, oldName);
                string msg = "You must log in to rename files and folders.";
                throw new RenameException(msg, RenameFailReason.USER_NOT_LOGGED_IN, newName, toRename);
            } catch (RenameException) {
                RestoreOriginalName(toRename, oldName);
                throw;
            } catch (Exception e) {
                RestoreOriginalName(toRename, oldName);
                throw new RenameException(e, newName, toRename);
            }
        }
        private void ValidateName(string name, IModelEntry toRename) {
            if (name == "")
                throw new RenameException("Name can not be empty", RenameFailReason.CANNOT_RENAME, name, toRename);
            if (ThruNameValidator.ContainsIllegalChars(name))
                throw new RenameException(ThruNameValidator.IllegalCharInNameMsg(toRename), RenameFailReason.ILLEGAL_NAME, name, toRename);
        }
        private static void RestoreOriginalName(IModelEntry toRename, string oldName) {
            toRename.Accept(new NameRestorer(oldName));
        }
        private string AccessDeniedMsg(IModelEntry toRename) {
            return string.Format(accessDeniedMsg, FileFolderMessage.Format(toRename, false));
        }
        /// <summary>
        /// Example: renaming file 'a.txt' to 'b.txt' when 'b.txt' exists fills the template with
        /// the kind text, 'a.txt', 'b.txt', the sentence-start kind text, 'b.txt' and the kind text
        /// again.
        /// </summary>
        private string NameNotUniqueMsg(string newName, IModelEntry toRename) {
            string old_, new_;
            old_ = FileFolderMessage.Format(toRename, false);
            new_ = FileFolderMessage.Format(toRename, true);
            return string.Format(alreadyExistsMsg, old_, toRename.Name, newName, new_, newName, old_);
        }
        /// <summary>
        /// Visitor that does the server-side rename for one entry.
        /// </summary>
        private class Renamer : IModelEntryVisitor {
            private string newName;
            private IFTHWebService service;
            public Renamer(string newName, IFTHWebService service) {
                this.newName = newName;
                this.service = service;
            }
            public void Visit(IFile file) {
                file.Accept(Do.WithTHRUFile(delegate(THRUFile thruFile) {
                    NORSALIOFileData fileData = service.GetFile(thruFile.Data.FileID);
                    if (fileData.IsDeleted) throw new RenameException(string.Format(itemRemoved, "file"), RenameFailReason.ITEM_DELETED, newName, file);
                    // The entry's own data object is renamed and then sent whole to the server.
                    // This is why a failed save leaves the new name in the local model until
                    // NameRestorer runs.
                    thruFile.Data.Name = newName;
                    service.SaveFile(thruFile.Data);
                }
                ));
            }
            public void Visit(IFolder folder) {
                folder.Accept(Do.WithTHRUFolder(delegate(THRUFolder thruFolder) {
                    NORSALIOFolderData folderData = service.GetFolder(thruFolder.Data.FolderID);
                    if (folderData.IsDeleted) throw new RenameException(string.Format(itemRemoved, "folder"), RenameFailReason.ITEM_DELETED, newName, folder);
                    thruFolder.Data.Name = newName;
                    service.SaveFolder(thruFolder.Data);
                }
                ));
            }
        }
        /// <summary>
        /// Visitor that only writes a name back into the local data, with no server call.
        /// </summary>
        private class NameRestorer : IModelEntryVisitor {
            private string name;
            public NameRestorer(string name) {
                this.name = name;
            }
            public void Visit(IFile file) {
                file.Accept(Do.WithTHRUFile(delegate(THRUFile thruFile) {
                    thruFile.Data.Name = name;
                }
                ));
            }
            public void Visit(IFolder folder) {
                folder.Accept(Do.WithTHRUFolder(delegate(THRUFolder thruFolder) {
                    thruFolder.Data.Name = name;
                }
                ));
            }
        }
    }
}
