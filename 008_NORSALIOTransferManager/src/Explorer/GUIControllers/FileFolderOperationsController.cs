/*
 * Connects the explorer's file and folder commands to controls through a FileFolderActionsTracker
 * and runs each command inside HandleServerChange. The commands are create folder, properties,
 * delete, rename, move, upload, download and Send THRU. Init must run first: it subscribes to the
 * selection provider's focus and selection events, creates the Actions set and gives each handler
 * to the tracker. Dispose removes those subscriptions and disables the set. Each command hands its
 * work to an injected service, and if that throws ServerChangedException the user is warned and
 * logged in again with default server keys.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using NORSALIO.Browser;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Operations.Create;
using NORSALIO.Common;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Explorer.GUIControllers.Operations;
using NORSALIO.TransferManager.Explorer.GUIControllers.Properties;
using NORSALIO.TransferManager.Explorer.Utils;
using NORSALIO.TransferManager.Transfers.Download;
using NORSALIO.TransferManager.Transfers.Upload;
using NORSALIO.Common.Exceptions;
using NORSALIO.Common.StringUtils;
namespace NORSALIO.TransferManager.Explorer.GUIControllers
{
	public class FileFolderOperationsController : IFileFolderOperationsController {
		
		protected static readonly ILog log = LogManager.GetLogger(typeof(FileFolderOperationsController));

		private NORSALIO.TransferManager.Explorer.GUIControllers.Properties.IPropertiesDialogRegistry propertiesRegistry;
		private IUploadManager uploadManager;
		private IDownloadManager downloadManager;
		private ISendThruUtil sendThruUtil;
		private IMoveController moveController;
		private IFolderCreator folderCreator;
		private IFileFolderDeleter fileFolderDeleter;
		
		private IExplorerMediator explorer;

		/// <summary>
		/// Built in the constructor, so FillContextMenu and the Setup calls in Init can use it;
		/// every focus or selection change asks it to recompute its actions.
		/// </summary>
		private FileFolderActionsTracker actionsTracker;
		/// <summary>
		/// Null until Init runs; Dispose, EnableActions and AcceptShortcut use it directly, so none
		/// of them may be called before Init.
		/// </summary>
		private Actions actions;
		
		public FileFolderOperationsController(IPropertiesDialogRegistry propertiesRegistry,  IOutlookAddinUtil addinUtil,
		                                      IDownloadManager downloadManager, IUploadManager uploadManager, ISendThruUtil sendThruUtil, IMoveController moveController, IFolderCreator folderCreator, IFileFolderDeleter fileFolderDeleter,
		                                      IExplorerMediator explorerMediator) {
			this.propertiesRegistry = propertiesRegistry;
			this.uploadManager = uploadManager;
			this.downloadManager = downloadManager;
			this.sendThruUtil = sendThruUtil;
			this.moveController = moveController;
			this.folderCreator = folderCreator;
			this.fileFolderDeleter = fileFolderDeleter;

			this.explorer = explorerMediator;
			
			actionsTracker = new FileFolderActionsTracker(explorer, addinUtil);
		}


		/// <summary>
		/// Events are subscribed before the actions are set up. The same Actions instance goes to
		/// every Setup call except create folder, which receives only the controls and the handler.
		/// </summary>
		public void Init(IBrowserControlsRegistry controls) {
			explorer.SelectionProvider.FocusedAreaChanged += ExplorerFocusedAreaChanged;
			explorer.SelectionProvider.SelectionChanged += ExplorerSelectionChanged;

			actions = new Actions();
			actionsTracker.SetupCreateFolderActions(controls, CreateFolder);
			actionsTracker.SetupPropertiesActions(controls, actions, ShowProperties);
			actionsTracker.SetupDeleteActions(controls, actions, Delete);
			actionsTracker.SetupRenameActions(controls, actions, Rename);
			actionsTracker.SetupMoveActions(controls, actions, Move);
			actionsTracker.SetupUploadFilesActions(controls, actions, UploadFiles);
			actionsTracker.SetupUploadFoldersActions(controls, actions, UploadFolders);
			actionsTracker.SetupDownloadActions(controls, actions, Download);
			actionsTracker.SetupDistributeActions(controls, actions, SendTHRU);
		}

		/// <summary>
		/// Removes the same two handlers Init added, so the selection provider stops calling into
		/// this controller, then switches the Actions set off.
		/// </summary>
		public void Dispose() {
			explorer.SelectionProvider.FocusedAreaChanged -= ExplorerFocusedAreaChanged;
			explorer.SelectionProvider.SelectionChanged -= ExplorerSelectionChanged;
			actions.EnableActions(false);
		}

		private void ExplorerSelectionChanged(Selection selection) {
			actionsTracker.UpdateActions();
		}

		private void ExplorerFocusedAreaChanged(FocusedArea area) {
			actionsTracker.UpdateActions();
		}

		public void FillContextMenu(ContextMenuArgs args) {
			actionsTracker.FillContextMenu(args);
		}

		/// <summary>
		/// When enabling, the tracker recomputes each action from the current focus and selection
		/// instead of switching everything on; when disabling, the Actions set is also switched off
		/// directly.
		/// </summary>
		public void EnableActions(bool enable) {
			actionsTracker.EnableActions(enable);

			if (enable) {
				actionsTracker.UpdateActions();
			}
			else {
				actions.EnableActions(false);
			}
		}

		/// <summary>
		/// A key event is offered to the tracker first and then to the Actions set.
		/// </summary>
		public void AcceptShortcut(KeyEventArgs args) {
			actionsTracker.AcceptShortcut(args);
			actions.AcceptShortcut(args);
		}

		private void SendTHRU(Selection selection) {
			// If the add-in is not loaded, the exception builds an error message naming the
			// selected items and the main form shows it on top, so the exception goes no further.
			HandleServerChange(delegate {
			                   	try {
			                   		sendThruUtil.SendTHRU(selection.SelectedItems);
			                   	} catch (AddinNotLoadedException t) {
			                   		explorer.MainForm.ShowErrorOnTop(t.FormatSendTHRUMessage(selection.SelectedItems));
			                   	}
			                   });
		}

		private void UploadFolders(THRUFolder folder) {
			HandleServerChange(delegate {
			                   	uploadManager.UploadFoldersWithDialog(folder);
			                   });
		}

		private void UploadFiles(THRUFolder folder) {
			HandleServerChange(delegate {
			                   	uploadManager.UploadFilesWithDialog(folder);
			                   });
		}

		private void Download(IList<IModelEntry> selection) {
			HandleServerChange(delegate {
			                   	downloadManager.Download(selection);
			                   });
		}

		/// <summary>
		/// The rename runs in whichever pane has focus; with any other focused area the call does
		/// nothing.
		/// </summary>
		private void Rename(IModelEntry entry) {
			HandleServerChange(delegate {
			                   	if (explorer.SelectionProvider.FocusedArea == FocusedArea.FILES_PANE) {
			                        explorer.FilesPaneView.Rename(entry);
			                    }
			                    else if (explorer.SelectionProvider.FocusedArea == FocusedArea.FOLDERS_PANE) {
			                    	explorer.FoldersPaneView.Rename(entry);
			                    }
			                   });
		}

		private void Move(Selection selection) {
			HandleServerChange(delegate {
			                   	moveController.Move(selection);
			                   });
		}

		private void Delete(IList<IModelEntry> selection) {
			HandleServerChange(delegate {
			                   	fileFolderDeleter.Delete(selection);
			                   });
		}

		private void CreateFolder(THRUFolder parent) {
			HandleServerChange(delegate {
			                   	// The parent's path is built from the model and passed together
			                   	// with the parent's current children.
			                   	string parentPath = FilePathUtil.CreatePath(parent, explorer.Model);
			                   	folderCreator.CreateFolder(parent, explorer.Model.GetChildren(parent), parentPath);
			                   });
		}

		private void ShowProperties(IModelEntry entry) {
			HandleServerChange(delegate {
			                   	try {
			                   		// When the registry returns no dialog controller, the entry's
			                   		// parent is refreshed silently instead of showing a dialog.
			                   		IPropertiesDialogController propertiesController = propertiesRegistry.GetPropertiesDialog(entry);
			                        if (propertiesController != null) {
			                            propertiesController.ShowProperties();
			                        } else {
			                            explorer.SilentRefreshParent(entry);
			                        }
			                   	} catch (NORSALIO.WS.Exceptions.UserNotLoggedInException) {
			                   		// do nothing
			                   	} catch (NORSALIO.WS.Exceptions.FileFolderDeletedException) {
			                   		// A deleted entry or any SOAP fault also refreshes the parent
			                   		// silently, while a not-logged-in error is swallowed with no
			                   		// refresh.
			                   		explorer.SilentRefreshParent(entry);
			                   	} catch (System.Web.Services.Protocols.SoapException) {
			                   		explorer.SilentRefreshParent(entry);
			                   	}
			                   });
		}

		/// <summary>
		/// Only ServerChangedException is handled here; any other exception from the action reaches
		/// the caller. Every command handler in this class runs through this method.
		/// </summary>
		private void HandleServerChange(NoArgsAction action) {
			try {
				action();
			} catch (WS.ServerChangedException) {
				Show.Warn("THRU Ticket authentication server has been reconfigured\n" +
				          "to work with another THRU server.\n\n" +
				          "Folders structure will now be re-loaded.\n\n" +
				          "Please contact your administrator for more information.");
				// After the warning, logging in again with the default server keys reloads the
				// folder structure, as the message tells the user.
				explorer.Controller.Login(WS.ServerKeys.Default);
			}
		}
	}
}
