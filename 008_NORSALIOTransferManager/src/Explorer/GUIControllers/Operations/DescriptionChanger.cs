/*
 * Sets a new description on a file or folder on the server, reached through the visitor pattern.
 * Change trims the text and hands a private Changer visitor to the entry. The visitor checks on
 * the server that the item is not deleted and reads its metadata to pick between creating and
 * saving the description. Every failure leaves Change as a ChangeDescriptionException whose reason
 * says why.
 */
using System;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Explorer.GUIControllers.Properties;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using System.Web.Services.Protocols;
namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations {
    public class DescriptionChanger {
        private IFTHWebService service;
        public DescriptionChanger(IFTHWebService service) {
            this.service = service;
        }
        /// <summary>
        /// Leading and trailing spaces are trimmed before any server call, so "  notes " is stored
        /// as "notes".
        /// </summary>
        public void Change(IModelEntry changeItem, string newDescription) {
            newDescription = newDescription.Trim();
            string msg;
            try {
                changeItem.Accept(new Changer(newDescription, service));
            } catch (SoapException e) {
                // The numeric server error id is taken from the SOAP fault. Only ACCESS_DENIED
                // gets its own reason, BAD_PERMISSIONS; every other code is wrapped with the fault
                // as its inner exception.
                int errorCode = WSExceptions.ExtractExceptionId(e);
                if (errorCode != (int)ServerErrorCode.ACCESS_DENIED) {
                } else throw new ChangeDescriptionException("", ChangeDescriptionFailReason.BAD_PERMISSIONS, newDescription, changeItem);
                throw new ChangeDescriptionException(e, newDescription, changeItem);
            } catch (UserNotLoggedInException) {
                msg = "You must log in to rename file and folders.";
                throw new ChangeDescriptionException(msg, ChangeDescriptionFailReason.USER_NOT_LOGGED_IN, newDescription, changeItem);
            } catch (ChangeDescriptionException) {
                throw;
            } catch (Exception e) {
                throw new ChangeDescriptionException(e, newDescription, changeItem);
            }
        }
        /// <summary>
        /// Visitor that does the server work for a single Change call. It holds the trimmed
        /// description and the service that Change passed in.
        /// </summary>
        private class Changer : IModelEntryVisitor {
            private string newDescription;
            private IFTHWebService service;
            public Changer(string newDescription, IFTHWebService service) {
                this.newDescription = newDescription;
                this.service = service;
            }
            public void Visit(IFile file) {
                // The delegate gets the entry as a THRUFile, and its FileID is used for every
                // service call.
                file.Accept(Do.WithTHRUFile(delegate(THRUFile thruFile) {
                    string prevDescriptionValue = null;
                    NORSALIOFileData fileData = service.GetFile(thruFile.Data.FileID);
                    // A file already marked deleted on the server stops the change before any
                    // metadata is read or written.
                    if (fileData.IsDeleted) throw new ChangeDescriptionException("", ChangeDescriptionFailReason.ITEM_DELETED, newDescription, file);
                    NORSALIOFileMetadataItemData[] metadataArr = service.GetFileMetadata(thruFile.Data.FileID);
                    // When several items carry the description type, the last one wins. Only
                    // whether any was found matters, because the value itself is never used.
                    foreach (NORSALIOFileMetadataItemData metadata in metadataArr) {
                        if (metadata.DataType == MetadataInfo.DescriptionMetadataType) {
                            prevDescriptionValue = (string)metadata.Data;
                        }
                    }
                    // No existing description means the metadata item must be created; otherwise
                    // the existing one is saved over.
                    if (prevDescriptionValue == null) {
                        service.CreateFileMetadata(thruFile.Data.FileID, "Description", newDescription);
                    } else {
                        service.SaveFileMetadata(thruFile.Data.FileID, "Description", newDescription);
                    }
                }
                ));
            }
            public void Visit(IFolder folder) {
                // Same steps as the file case, using folder IDs and the folder metadata calls.
                folder.Accept(Do.WithTHRUFolder(delegate(THRUFolder thruFolder) {
                    string prevDescriptionValue = null;
                    NORSALIOFolderData folderData = service.GetFolder(thruFolder.Data.FolderID);
                    if (folderData.IsDeleted) throw new ChangeDescriptionException("", ChangeDescriptionFailReason.ITEM_DELETED, newDescription, folder);
                    NORSALIOFolderMetadataItemData[] metadataArr = service.GetFolderMetadata(thruFolder.Data.FolderID);
                    foreach (NORSALIOFolderMetadataItemData metadata in metadataArr) {
                        if (metadata.DataType == MetadataInfo.DescriptionMetadataType) {
                            prevDescriptionValue = (string)metadata.Data;
                        }
                    }
                    if (prevDescriptionValue == null) {
                        service.CreateFolderMetadata(thruFolder.Data.FolderID, "Description", newDescription);
                    } else {
                        service.SaveFolderMetadata(thruFolder.Data.FolderID, "Description", newDescription);
                    }
                }
                ));
            }
        }
    }
}
