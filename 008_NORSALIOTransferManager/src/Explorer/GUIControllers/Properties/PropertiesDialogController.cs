/*
 * Drives the properties window for one file or folder entry. A shared private constructor builds
 * the dialog and wires its buttons. One of two public constructors then refreshes the entry from
 * the web service, fills in size, dates, type, location and permissions, and decides what the user
 * may edit or view. Saving comes back through the ChangeProperties callback, which renames the
 * entry and changes its description through the service, and maps each failure reason to a
 * message, a refresh or closing the dialog. Load and save errors share a server-changed path that
 * closes the dialog and starts a new login, and closing the dialog raises Closed so that the owner
 * can call Dispose.
 */
using System;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using NORSALIO.Browser.Controller;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Utils;
using NORSALIO.Common;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.TransferManager.Explorer.GUIControllers.Operations;
using NORSALIO.WS.Exceptions;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties {
    /// <summary>
    /// PropertiesDialogController class performs logic of Properties dialog GUI form,
    /// makes invocations to web service and receives result.
    /// </summary>
    public class PropertiesDialogController : IPropertiesDialogControllerInit {
                        
        /// <summary>
        /// Filled in by ProcessRenameException: {0} and {5} take the entry type from
        /// FileFolderMessage.Format with false, {1} the current trimmed name, {2} and {4} the
        /// requested name, and {3} the entry type formatted with true.
        /// </summary>
        private const string ALREADY_EXISTS_MSG
            = "Cannot rename {0} \"{1}\" to \"{2}\".\r\n" +
                "{3} \"{4}\" already exists.\r\n\r\n" +
                "Please specify a different {5} name.";

        private const string ACCESS_DENIED_MSG
            = "Cannot modify this {0} name and description." +
                "\r\n\r\nYour access permissions may have been changed" +
                "\r\nin a concurrent session.";

        /// <summary>
        /// Both {0} slots take the same entry type text; the reload it announces is the
        /// SilentRefreshParent call made next to the message.
        /// </summary>
        private const string ITEM_REMOVED
            = "Cannot modify this {0} because it is no longer available on the server." +
                "\r\nThe {0} may have been deleted or moved in a concurrent session." +
                "\r\n\r\nThe folders structure will be re-loaded.";

        private const string UNKNOWN_SAVING_ERROR
            = "Error saving this {0} name or description.";

        private const string CANNOT_BE_EMPTY
            = "{0} name cannot be empty.\r\nPlease specify a name.";

        private const string NOT_LOGGED_IN
            = "You must log in to rename or to update description of " +
                "THRU files and folders.";

        #region DATA
        
        /// <summary>
        /// Raised with this controller when the dialog window closes; the registry subscribes to
        /// remove and dispose the controller.
        /// </summary>
        public event Action<IPropertiesDialogControllerInit> Closed;

        private PropertiesDialog dialog;
        /// <summary>
        /// Helpers created under a canLoadData check stay null when that check fails, which is why
        /// Dispose null-checks the sub-controllers.
        /// </summary>
        private AdditionalPropertiesLoader propertiesLoader;
        private TransactionLogDialogController logController; 
        private PermissionsDialogController permissionsController;  
        private IModelEntry content;

        // helpers

        private IMessageHelper messageHelper;
        private IBrowserController browserController;
        private IFTHWebService service;
        private IExplorerMediator explorer;
        
        #endregion      
		
		/// <summary>
		/// The registry uses this key to remove this controller once Closed fires.
		/// </summary>
		public IModelEntryKey ContentKey {
			get { return content.Key; }
		}

        /// <summary>
        /// Common setup for both entry kinds; it runs before each public constructor body, and
        /// those bodies write further values into the dialog created here.
        /// </summary>
        private PropertiesDialogController(
            IIconExtractorFactory iconFactory,
            IMessageHelper messageHelper, 
            IBrowserController browserController,
            string user, 
            IModelEntry content, 
            IFTHWebService service,
            IExplorerMediator explorer,
            ICPRegistry cpRegistry) {
            
            this.content = content;
            this.messageHelper = messageHelper;
            this.browserController = browserController;
            this.service = service;
            // Points the injected service at the current default server before the constructor
            // bodies make any call with it.
            this.service.Server = cpRegistry.GetActualServer(ServerKeys.Default);
            this.explorer = explorer;

            // The dialog calls HandleLoadError for failed loads and ChangeProperties when the user
            // saves edits.
            dialog = new PropertiesDialog(HandleLoadError, ChangeProperties);
            // Description editing stays off until dialog.Initialize is called with the permission
            // results.
            dialog.CanEditDescription = false;
            dialog.SetIcon(content, iconFactory);
            dialog.Name = content.Name;
            dialog.Description = "";
            dialog.User = user;

            // These three subscriptions are removed again in Dispose.
            dialog.Closed += OnDialogClosed;
            dialog.TransactionLogButton.Click += OnViewTransactionLog;
            dialog.PermissionDetailsButton.Click += OnViewPermissionDetails;
        }

        public PropertiesDialogController(
            IFTHWebService service,
            IIconExtractorFactory iconFactory,
            IAsyncExec exec,
            IMessageHelper messageHelper, 
            IBrowserController browserController,
            THRUFolder folder,            
            string user,
            IExplorerMediator explorer,
            ICPRegistry cpRegistry) : this(iconFactory, messageHelper, browserController, user, folder, service, explorer, cpRegistry) {
            
            // Refreshes the folder first so that the permissions and dates shown are current; a
            // folder deleted in the meantime aborts construction with FileFolderDeletedException,
            // which the registry shows and rethrows.
            folder.UpdateFromServer(service);
            if (folder.Data.IsDeleted) throw new FileFolderDeletedException(true);

            IDescriptionRetriever retriever = new FolderDescriptionRetriever(service, folder.Data);

            dialog.ContentSize = "";
            dialog.Permissions = PropertiesFormatUtils.FormatPermissions(folder);
            dialog.CreatedDate = PropertiesFormatUtils.FormatDate(folder.Created.LocalTime);
            dialog.ModifiedDate = PropertiesFormatUtils.FormatDate(folder.Modified.LocalTime);
            dialog.Type = retriever.Type;
            dialog.Location = retriever.FullPath;

            // Either MODIFY or CREATE permission is enough to edit the description.
            bool canEditDesc = PermissionUtil.HasPermission(folder, NORSALIOPermissions.MODIFY)
                || PermissionUtil.HasPermission(folder, NORSALIOPermissions.CREATE);
            
            // Unlike the file constructor, the first flag also requires the folder to be common.
            dialog.Initialize(canEditDesc && folder.IsCommon, canEditDesc);
            // Extra data is only loaded when the user holds some permission besides SHOW;
            // otherwise these helpers stay null and InitPermissionControls hides the extra fields
            // and disables both buttons.
            bool canLoadData = PermissionUtil.HasPermissionBesides(folder, NORSALIOPermissions.SHOW);
            if (canLoadData) {
                logController = new TransactionLogDialogController(dialog, folder, service, exec);
                permissionsController = new PermissionsDialogController(dialog, folder, service, exec);
                // The loader gets the async executor and HandleLoadError as its error callback.
                propertiesLoader = new AdditionalPropertiesLoader(exec, dialog, retriever, HandleLoadError);
                propertiesLoader.LoadProperties();
            }
            InitPermissionControls(canLoadData);
        }

        public PropertiesDialogController(
            IFTHWebService service,
            IIconExtractorFactory iconFactory,
            IAsyncExec exec,
            IMessageHelper messageHelper, 
            IBrowserController browserController,
            THRUFile file,            
            string user,
            IExplorerMediator explorer,
            ICPRegistry cpRegistry) : this(iconFactory, messageHelper, browserController, user, file, service, explorer, cpRegistry) {
            // Replaces the file's data with a fresh server copy before anything is displayed; a
            // deleted file throws here.
            ReloadFile(file, service);
            IDescriptionRetriever retriever = new FileDescriptionRetriever(service, file.Data);
            // For files the log controller is created whatever the permissions are, while no
            // permissions controller is made and the permissions panel is hidden.
            logController = new TransactionLogDialogController(dialog, file, service, exec);
                        
            dialog.ContentSize = PropertiesFormatUtils.FormatSize(file.Data.Size);
            dialog.PermissionsPanel.Visible = false;
            dialog.CreatedDate = PropertiesFormatUtils.FormatDate(file.Created.LocalTime);
            dialog.ModifiedDate = PropertiesFormatUtils.FormatDate(file.Modified.LocalTime);
            dialog.Type = retriever.Type;
            dialog.Location = retriever.FullPath;

            bool canEditDesc = 
                PermissionUtil.HasPermission(file, NORSALIOPermissions.MODIFY)
                || PermissionUtil.HasPermission(file, NORSALIOPermissions.CREATE);
            
            // Files pass the same MODIFY-or-CREATE result for both flags.
            dialog.Initialize(canEditDesc, canEditDesc);
            bool canLoadData = PermissionUtil.HasPermissionBesides(file, NORSALIOPermissions.SHOW);
            if (canLoadData) {
                propertiesLoader = new AdditionalPropertiesLoader(exec, dialog, retriever, HandleLoadError);
                propertiesLoader.LoadProperties();
            }
            InitPermissionControls(canLoadData);
        }

        /// <summary>
        /// Fetches the current record by FileID and only replaces the file's data when the server
        /// does not mark it deleted.
        /// </summary>
        private static void ReloadFile(THRUFile file, IFTHWebService service) {
            NORSALIOFileData actualData = service.GetFile(file.Data.FileID);
            if (actualData.IsDeleted) {
                throw new FileFolderDeletedException(false);
            }
            file.UpdateData(actualData);
        }

        /// <summary>
        /// Save callback from the dialog. The rename runs before the description change, so a
        /// failed rename leaves the description unchanged; either failure goes to its own handler
        /// and the model is not notified.
        /// </summary>
        private void ChangeProperties(PropertiesChangeArgs changeArgs) {
            FileFolderRenamer renamer = new FileFolderRenamer(service);
            DescriptionChanger changer = new DescriptionChanger(service);
		   	try {
                // Only changed values are sent, so saving an untouched dialog makes no rename or
                // description call.
                if(!changeArgs.NewName.Equals(changeArgs.OldName)) {
	                renamer.Rename(content, changeArgs.NewName);
				}               
                if (!changeArgs.NewDescription.Equals(changeArgs.OldDescription)) {
                    changer.Change(content, changeArgs.NewDescription);   
                }    
				// The model is told of the update only if it still holds an entry with this key.
				if (explorer.Model.GetEntry(content.Key) != null) explorer.Model.EntryUpdated(content);                             
   			} 
   			catch (RenameException ex) {
   				ProcessRenameException(changeArgs, ex);
   			}
   			catch (ChangeDescriptionException ex) {
   				ProcessChangeDescriptionException(changeArgs, ex);
   			}           
        }

        // ========= ERROR HANDLING ============
        private void ProcessChangeDescriptionException(PropertiesChangeArgs changeArgs, ChangeDescriptionException ex) {
   			// Flags the description as the failed part on the args the dialog passed in.
   			changeArgs.ErrorUpdateDescription = true;
   			
			string name = FileFolderMessage.Format(content, false);
            // Fail reasons not listed here show nothing.
            switch (ex.FailReason) {	   			
   			case ChangeDescriptionFailReason.USER_NOT_LOGGED_IN:
                Show.Error(NOT_LOGGED_IN);
				break;

			case ChangeDescriptionFailReason.BAD_PERMISSIONS:
                Show.Error(string.Format(ACCESS_DENIED_MSG, 
                    name));
                // Reloads the parent silently so the explorer reflects the server's permissions;
                // the dialog stays open.
                explorer.SilentRefreshParent(content);
				break;
	   					
            case ChangeDescriptionFailReason.ITEM_DELETED:
                Show.Error(string.Format(ITEM_REMOVED, name));
                explorer.SilentRefreshParent(content);
                // Closing here raises Closed through OnDialogClosed, so the registry drops this
                // controller.
                dialog.Close();	
				break;

			case ChangeDescriptionFailReason.UNKNOWN_ERROR:
   				// Passes the inner exception on, so that server-change and not-logged-in causes
   				// still get their special handling.
   				this.HandleSaveError(content, ex.InnerException);
				break;

   			}	   					
   		}

   		private void ProcessRenameException(PropertiesChangeArgs changeArgs, RenameException ex) {
   			// Only the name flag is set, because a failed rename means the description change was
   			// never attempted.
   			changeArgs.ErrorUpdateName = true;

				string entryType = FileFolderMessage.Format(content, false);
				string entryTypeUpper = FileFolderMessage.Format(content, true);
                switch (ex.FailReason) {
		   		
				// Example: renaming to a name already in use shows ALREADY_EXISTS_MSG with the old
				// trimmed name and the new name, then returns focus to the name field for another
				// try.
				case RenameFailReason.NAME_IS_NOT_UNIQUE:
		   			Show.Error(string.Format(ALREADY_EXISTS_MSG, entryType,
						content.Name.Trim(), changeArgs.NewName,
						entryTypeUpper, changeArgs.NewName, entryType));
                    dialog.SetEditFocus();                    
					break;

				case RenameFailReason.USER_NOT_LOGGED_IN:
                    Show.Error(NOT_LOGGED_IN);
					break;

				case RenameFailReason.BAD_PERMISSIONS:
                    Show.Error(string.Format(ACCESS_DENIED_MSG, 
                        entryType));
                    explorer.SilentRefreshParent(content);
					break;

				case RenameFailReason.ITEM_DELETED:
					Show.Error(string.Format(ITEM_REMOVED, entryType));
					explorer.SilentRefreshParent(content); 
                    dialog.Close();	
					break;

				case RenameFailReason.CANNOT_RENAME:
					// CANNOT_RENAME is reported as an empty-name error.
					Show.Error(string.Format(CANNOT_BE_EMPTY, entryTypeUpper));
                    dialog.SetEditFocus();                    
					break;

                case RenameFailReason.ILLEGAL_NAME:
                    // The illegal-character text comes from ThruNameValidator for this entry.
                    Show.Error(ThruNameValidator.IllegalCharInNameMsg(content));
                    dialog.SetEditFocus();
                    break;

		   		case RenameFailReason.UNKNOWN_ERROR:
	   				this.HandleSaveError(content, ex.InnerException);
					break;
	   			}
        }

        /// <summary>
        /// Called at the end of both public constructors with canLoadData; false hides the
        /// additional fields and disables both detail buttons.
        /// </summary>
        private void InitPermissionControls(bool allowViewPerms) {
            if (!allowViewPerms) {
                dialog.HideAdditionalFields();
            }
            dialog.PermissionDetailsButton.Enabled = allowViewPerms;
            dialog.TransactionLogButton.Enabled = allowViewPerms;
        }

        /// <summary>
        /// Load error callback: a server change closes the dialog and asks the browser controller
        /// to log in again to the default server, not-logged-in failures pass silently, and
        /// anything else is shown with the description text.
        /// </summary>
        private void HandleLoadError(string desc, Exception e) {
            if (e is ServerChangedException) {
                Show.Warn("THRU Ticket authentication server has been reconfigured\nto work with another THRU server.\n\nFolders structure will now be re-loaded.\n\nPlease contact your administrator for more information.");
                dialog.Close();
                browserController.Login(ServerKeys.Default);
            }
            else if (!(e is UserNotLoggedInException)) {
                // that user is simply not logged well is not an error!
                messageHelper.ShowError(desc, e);
            }
        }

        /// <summary>
        /// Same server-change path as HandleLoadError but logs in through the explorer's
        /// controller; here a not-logged-in failure shows a warning, and other errors show
        /// UNKNOWN_SAVING_ERROR formatted for a one-item list holding the entry.
        /// </summary>
        private void HandleSaveError(IModelEntry entry, Exception e) {
            if (e is ServerChangedException) {
                Show.Warn("THRU Ticket authentication server has been reconfigured\nto work with another THRU server.\n\nFolders structure will now be re-loaded.\n\nPlease contact your administrator for more information.");
                dialog.Close();
                explorer.Controller.Login(ServerKeys.Default);
            }
            else if (e is UserNotLoggedInException) {
                Show.Warn("You must log in to change name or description file and folders.");				   								
            }
   			else {
                Show.Error(
                    FileFolderMessage.Format(UNKNOWN_SAVING_ERROR, 
                        CollectionUtils.New.List(entry)), e);
   			}    	
        }

        private void OnViewPermissionDetails(object sender, EventArgs e) {
            // permissionsController is only created for folders whose user passed the canLoadData
            // check.
            permissionsController.Show();
        }

        private void OnViewTransactionLog(object sender, EventArgs e) {
            logController.Show();
        }

        private void OnDialogClosed(object sender, EventArgs e) {
            // Forwards the window's close to Closed subscribers.
            CollectionUtils.Fire.Event(Closed, this);            
        }

        // ========== PUBLIC METHODS ============

        public void ShowProperties() {
            dialog.Show();
            // BringToFront follows Show so that a dialog the registry hands out again for the same
            // entry comes to the front.
            dialog.BringToFront();
        }

        /// <summary>
        /// Disposes the sub-controllers that exist, unhooks the handlers attached in the private
        /// constructor and disposes the dialog; the registry calls this after Closed or when
        /// clearing.
        /// </summary>
        public void Dispose() {           
            if (logController != null) logController.Dispose();
            if (permissionsController != null) permissionsController.Dispose();
            dialog.Closed -= OnDialogClosed;
            dialog.TransactionLogButton.Click -= OnViewTransactionLog;
            dialog.PermissionDetailsButton.Click -= OnViewPermissionDetails;
            dialog.Dispose();
        }
    }
}
