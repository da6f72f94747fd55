/*
 * Runs a modal folder picker on top of a folders-only browser. ShowDialog builds a fresh dialog
 * and browser, logs out and then logs into the given server. After a successful login it navigates
 * to the requested path and shows the dialog modally. The chosen path, or a cancel, is reported
 * through the callback. OK is enabled only for GARNOZA folders that hold both checked permissions,
 * and tree nodes are marked unavailable otherwise.
 */
using System;
using System.Collections.ObjectModel;

using NORSALIO.WS;

using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;
using NORSALIO.Common.GUI;

using NORSALIO.Browser.View;
using NORSALIO.Browser;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.GARNOZA;
using NORSALIO.Browser.Operations.Create;
using NORSALIO.Browser.View.FoldersPane;
using System.Windows.Forms;
using NORSALIO.Browser.View.Utils;
using NORSALIO.Common.GUI.Actions.ActionControls;
using NORSALIO.Common.StringUtils;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.Config.GUI
{
	public class FoldersDialogController: IFoldersDialogController 
	{
        #region Private Members

        private IBrowserFacadeFactory browserFactory;

        private IBrowserFacade explorer;
        private IModelUpdate model;

        private Action<FoldersDialogArgs> OnClose;
        /// <summary>
        /// Replaced by a new dialog on every ShowDialog call. CloseOnError checks Visible before
        /// closing it.
        /// </summary>
        private FoldersDialog dialog = new FoldersDialog();

        /// <summary>
        /// First selected item from the latest selection change while the modal dialog is up. It is
        /// reset to null before each show.
        /// </summary>
        private IFolder selectedFolder;

        private IFolderCreatorFactory folderCreatorFactory;
        private IFolderCreator folderCreator;

        /// <summary>
        /// Set in ShowDialog. It is cleared when the dialog closes, when login fails, or in
        /// CloseOnError.
        /// </summary>
        private bool isShown = false;

        #endregion

        #region Constructor
		public FoldersDialogController(IModelUpdate model, IBrowserFacadeFactory browserFactory, 
            IFolderCreatorFactory folderCreatorFactory)
		{
            this.browserFactory = browserFactory;
			this.model = model;
            this.folderCreatorFactory = folderCreatorFactory;
		}

        #endregion

        #region IsShown

        public bool IsShown {
            get { return isShown; }
        }

        #endregion

        #region DialogShow
       
        /// <summary>
        /// Rejects a null or empty path before any state changes. The folders are opened only from
        /// the login callback, after a successful login. On a failed login only isShown is reset,
        /// and dialogClose is not invoked in that branch.
        /// </summary>
        public void ShowDialog(IServerKey server, string pathToExpand, Action<FoldersDialogArgs> dialogClose) {
			if(string.IsNullOrEmpty(pathToExpand)) {
                throw new ArgumentException("Invalid folder name:" + pathToExpand);
			}

			isShown = true;
			OnClose = dialogClose;
			dialog = CreateDialog();
			explorer = CreateExplorer(dialog);
		    explorer.Controller.Logout();
            explorer.Controller.Login(server, 
                delegate(NavigateArgs args) 
                {
                    if (!args.Failed) {
                        OpenFolders(pathToExpand);
                    } else {
                        isShown = false;
                    }
                
                }
            );
        }

        #endregion

        #region CreateExplorer

		private IBrowserFacade CreateExplorer(FoldersDialog foldersDialog) {
            FoldersPaneControls controls = new FoldersPaneControls(foldersDialog.FoldersTree);
            IBrowserFacade explorer = browserFactory.CreateFoldersBrowser(model, controls);
            folderCreator = folderCreatorFactory.NewCreator(explorer);
            // Pushed to the front of the active handlers, so it sees browsing errors for this
            // explorer.
            explorer.ActiveHandlers.PushFront(new FoldersDialogOpeningErrorHandler(this));
            // Runs for each tree node to mark it available or unavailable by the same permission
            // rule that drives OK.
            explorer.FoldersPaneView.NodePostProcessor += new Action<IControlItem>(ChangeFolderAvailability);
            model.AfterDataUpdate += OnUpdateData;


            // The dialog's Create button is registered as the control for the CreateFolder action.
            // The tracker built from it calls CreateNewFolder and also fills the context menu.
            BrowserControlsRegistry registry = new BrowserControlsRegistry();
            foldersDialog.CreateButton.Visible = true;
            registry.ClassifyControl(BrowserActions.CreateFolder,
                new ClickActionControl(foldersDialog.CreateButton));

            CreateFolderTracker tracker = CreateFolderTracker.OL(registry, CreateNewFolder,
              explorer.SelectionProvider);

            explorer.ContextMenuNotify.BeforeShowContextMenu += tracker.FillContextMenu;
            // The tracker is registered to run once the first data has loaded.
            explorer.Controller.ActionsPolicy.RegFirstDataLoadedActions(tracker);
            foldersDialog.Explorer = explorer;

            return explorer;
		}

        /// <summary>
        /// Keeps OK in step with the folder the model is showing now; folders that are not of the
        /// GARNOZA kind leave the button as it was.
        /// </summary>
        private void OnUpdateData(FolderChangeEventArgs obj) {
            IFolder folder = model.CurrentFolder;
            folder.Accept(Do.WithGARNOZAFolder(delegate(GARNOZAFolder garnozaFolder) {
                dialog.OkButton.Enabled = !IsDisabled(garnozaFolder);
            }));
        }

        private void CreateNewFolder(GARNOZAFolder parent)
        {
            // The parent path is built from the explorer's model. That path and the parent's
            // current children are passed to the creator.
            String parentPath = FilePath.CreatePath(parent, explorer.Model);
            folderCreator.CreateFolder(
                parent, explorer.Model.GetChildren(parent), parentPath);
        }

        /// <summary>
        /// Static, since it only reads the node. The node's model entry is cast to IFolder, so any
        /// other entry type throws InvalidCastException.
        /// </summary>
        private static void ChangeFolderAvailability(IControlItem node) {
            IFolder folder = (IFolder)node.ModelEntry;            
            folder.Accept(Do.WithGARNOZAFolder(delegate(GARNOZAFolder garnozaFolder) {
                if (IsDisabled(garnozaFolder)) {
                    ViewHelper.MarkUnavaible(node);
                } else {
                    ViewHelper.MarkAvailable(node);
                }
            }));
        }

        private static bool IsDisabled(GARNOZAFolder folder)
        {
            // A folder is disabled when either permission is missing. For example, a folder with
            // IsLocked but without CanCreateEditFolder is disabled; only a folder holding both is
            // enabled.
            return !folder.HasPermission(NORSALIOPermissions.IsLocked) || !folder.HasPermission(NORSALIOPermissions.CanCreateEditFolder);
        }

        #endregion

        #region Create Dialog
     
        /// <summary>
        /// Closed clears isShown, and Load refreshes the folders view once the window appears.
        /// </summary>
        private FoldersDialog CreateDialog() {
			FoldersDialog dialog = new FoldersDialog();
            dialog.Caption = "Select the folder where you want to upload local distribution files and folders to.";
            dialog.Text = "Select Folder For Local Files Distribution";
			dialog.Closed += new EventHandler(OnDialogClose);
			dialog.Load += new EventHandler(OnLoad);
		    
			return dialog;
		}

        private void OnLoad(object sender, EventArgs e) {
            if( explorer != null ) 
                explorer.FoldersPaneView.UpdateView();            
        }

        private void OnDialogClose(object sender, EventArgs e)
		{		
			isShown = false;			
		}

        #endregion

        #region FindNode

        /// <summary>
        /// If NavigateToPath throws, navigation falls back to the first child of the model root. If
        /// the root has no children, no dialog is shown, no callback fires and isShown stays true.
        /// </summary>
        private void OpenFolders(string pathToExpand) {            
            try {
                explorer.Browser.NavigateToPath(pathToExpand, OpenDialog);            
            } catch {
                ReadOnlyCollection<IModelEntry> children =  model.GetChildren(RootModelFolder.INSTANCE);
                if (children != null && children.Count > 0) {
                    explorer.Browser.Navigate((IFolder)children[0], OpenDialog);
                } 
            }               
        }

        /// <summary>
        /// There are three outcomes. A failed navigation closes on error. A success with an entry
        /// shows the modal dialog. A success without an entry retries from the first root child, or
        /// closes on error if the root is empty.
        /// </summary>
        private void OpenDialog(NavigateArgs args) {
            if (!args.Failed) {
                if (args.Entry != null) {
                    // Selection is tracked only while the modal dialog is open. The handler is
                    // removed as soon as ShowDialog returns.
                    explorer.SelectionProvider.SelectionChanged += OnSelectionChanged;
                    String folderPath = "";
                    selectedFolder = null;
                    DialogResult result = dialog.ShowDialog();
                    explorer.SelectionProvider.SelectionChanged -= OnSelectionChanged;
                    // A path is built only for OK with a selected folder; any other outcome
                    // reports an empty path together with the actual result.
                    if (DialogResult.OK == result && selectedFolder != null) {
                        folderPath = FilePath.CreatePath(selectedFolder, model);
                    }
                    Fire.Event(OnClose, new FoldersDialogArgs(result, folderPath));
                }
                else {
                   
                    ReadOnlyCollection<IModelEntry> children = model.GetChildren(RootModelFolder.INSTANCE);
                    if (children == null || children.Count < 1)
                        CloseOnError();
                    else
                        explorer.Browser.Navigate((IFolder)children[0], OpenDialog);
                }
            } else {
                CloseOnError();
            }
        }

        void OnSelectionChanged(Selection selection) {
            // Only the first selected item counts. An empty selection clears selectedFolder but
            // leaves the OK button as it was.
            if (selection.SelectedItems.Count > 0) {
                selectedFolder = (IFolder)selection.SelectedItems[0];
                // Stays false for folders that are not GARNOZA ones, so OK is disabled for them.
                bool enableOk = false;
                selectedFolder.Accept(Do.WithGARNOZAFolder(delegate(GARNOZAFolder garnozaFolder) {
                    enableOk = !IsDisabled(garnozaFolder);
                }));
                dialog.OkButton.Enabled = enableOk;
            } else {
                selectedFolder = null;
            }
        }

        #endregion

        #region CloseOnError

        /// <summary>
        /// Called by OpenDialog and by the error handler. Closing a visible dialog also raises
        /// Closed; the callback then receives Cancel with a null path.
        /// </summary>
        public void CloseOnError() {
            if (dialog != null && dialog.Visible) {
                dialog.Close();
            }
            Fire.Event(OnClose, new FoldersDialogArgs(DialogResult.Cancel, null));
            isShown = false;
        }

        #endregion
	}
}
