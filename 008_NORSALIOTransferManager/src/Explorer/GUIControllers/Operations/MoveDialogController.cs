/*
 * Runs the folder picker used to choose a move destination and passes on the result of the move.
 * ShowDialog stores the selection and the mover, builds a new folders browser on the dialog's tree
 * through CreateBrowser, and disposes everything once the dialog returns. While the dialog is
 * open, model and selection events enable the Move button only for a folder that CanMoveTo
 * accepts. The Move click hands the chosen THRU folder to the mover, with this controller as the
 * result receiver. MoveComplete, MoveError and CloseOnError decide whether the dialog closes, and
 * an error kept in rethrowException is thrown to the ShowDialog caller after cleanup.
 */
using System;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using NORSALIO.Browser;
using NORSALIO.Browser.Controller;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Browser.Utils;
using NORSALIO.Browser.View;
using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.Browser.View.Utils;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Explorer.Utils;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using log4net;
using StringUtils = NORSALIO.Common.StringUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
    public class MoveDialogController : IMoveDialogController, IMoveResultReceiver, IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MoveDialogController));

        private readonly IModelUpdate model;
        private readonly IBrowserFacadeFactory browserFactory;
        private readonly IBrowserController parentController;
        private readonly IList<IFolder> expandedFolders;

        private FoldersDialog dialog;
        private IFolder selectedFolder;
        private IPerformMove mover;
        private Selection content;
        private IBrowserFacade explorer;
        /// <summary>
        /// Set by CloseOnError during the dialog's event handling. ShowDialog throws it only after
        /// the dialog has closed and the controller is disposed, so the error reaches the caller
        /// with no subscriptions left behind.
        /// </summary>
        private Exception rethrowException;

        public IBrowserFacade Explorer
        {
            get { return explorer; }
        }

        public IFolder SelectedFolder
        {
            get { return selectedFolder; }
        }

        public MoveDialogController(IModelUpdate model, IList<IFolder> expandedFolders, IBrowserFacadeFactory browserFactory, IBrowserController parentController)
        {
            this.model = model;
            this.expandedFolders = expandedFolders;
            this.browserFactory = browserFactory;
            this.parentController = parentController;
        }

        public void ShowDialog(Selection content, IPerformMove mover)
        {
            this.mover = mover;
            this.content = content;
            CreateBrowser();
            dialog.Caption = GetCaption(content);
            // Both are reset on each showing, so a folder or error from an earlier call cannot
            // carry into this one.
            selectedFolder = null;
            rethrowException = null;
            dialog.ShowDialog();
            // Dispose runs before the rethrow, so event handlers and the browser are released on
            // the success path and the error path alike.
            Dispose();
            if (rethrowException != null)
            {
                throw rethrowException;
            }
        }

        private void CreateBrowser()
        {
            // Dropping any earlier browser and subscriptions first keeps repeated ShowDialog calls
            // from attaching the model handlers twice.
            Dispose();
            model.AfterDataUpdate += OnUpdateData;
            model.CurrentFolderChanged += OnChangeCurrentFolder;
            dialog = new FoldersDialog();
            dialog.UseAcceptButton = false;
            dialog.Load += OnLoadDialog;
            dialog.OkButton.Text = "&Move";
            dialog.OkButton.Click += OnClickMove;

            FoldersPaneControls foldersPaneControls = new FoldersPaneControls(dialog.FoldersTree);
            explorer = browserFactory.CreateFoldersBrowser(model, foldersPaneControls);

            explorer.SelectionProvider.SelectionChanged += OnSelectionChanged;
            // Only THRU folders are listed, and ChangeFolderIcon marks each drawn node as a valid
            // or invalid target.
            explorer.FoldersPaneView.FoldersFilter = AcceptDisplayFolder;
            explorer.FoldersPaneView.ExpandedFolders = expandedFolders;
            explorer.FoldersPaneView.NodePostProcessor += ChangeFolderIcon;

            // Both chains get the same changes, so a server change is caught whichever chain
            // reports it.
            CustomizeErrorHandlers(explorer.ActiveHandlers);
            CustomizeErrorHandlers(explorer.SilentHandlers);

            dialog.Explorer = explorer;
        }

        private void CustomizeErrorHandlers(ErrorHandlersChain handlers)
        {
            // Placed at the front so that a ServerChangedException is handled and stopped here
            // before any other handler in the chain acts on it.
            handlers.PushFront(new ServerChangedInMoveDialog(this));
            handlers.FindHandler<RootFolderInaccessibleHandler>().AddController(parentController);
        }

        private static bool AcceptDisplayFolder(IFolder folder)
        {
            bool display = false;
            folder.Accept(Do.WithTHRUFolder(delegate(THRUFolder e)
                                                {
                                                    display = true;
                                                }));
            return display;
        }

        private void ChangeFolderIcon(IControlItem node)
        {
            if (CanMoveTo((IFolder)node.ModelEntry))
            {
                ViewHelper.MarkAvailable(node);
            }
            else
            {
                ViewHelper.MarkUnavaible(node);
            }
        }

        private void OnLoadDialog(object sender, EventArgs e)
        {
            explorer.FoldersPaneView.UpdateView();
        }

        private static string GetCaption(Selection content)
        {
            string captionTemplate = "Select the folder where you want to move {0} to. Then click the Move button.";
            return FileFolderMessage.Format(captionTemplate, content.SelectedItems);
        }

        private void OnClickMove(object sender, EventArgs e)
        {
            Selection selection = explorer.SelectionProvider.Selection;
            if (selection.SelectedItems.Count == 1)
            {
                // Kept so that MoveError can name the folder in its message. A non-THRU folder is
                // stored, but no move starts.
                selectedFolder = (IFolder) selection.SelectedItems[0];
                selectedFolder.Accept(Do.WithTHRUFolder(delegate(THRUFolder thruFolder)
                                                            {
                                                                // This controller is the IMoveResultReceiver, so the
                                                                // outcome comes back through MoveComplete or
                                                                // MoveError.
                                                                mover.Move(thruFolder, content, this);
                                                            }));
            }
        }

        #region IMoveResultReceiver Members

        public void MoveComplete(THRUFolder destFolder, Selection content)
        {
            CloseDialog();
        }

        public void CloseOnError(Exception error)
        {
            // Stored rather than thrown here, so that it leaves the dialog's event handling and is
            // thrown from ShowDialog after cleanup.
            rethrowException = error;
            CloseDialog();
        }

        private void CloseDialog()
        {
            // The result is OK both after a completed move and after an error, so callers tell
            // them apart by whether ShowDialog throws.
            dialog.DialogResult = DialogResult.OK;
            dialog.Close();
        }

        public void MoveError(Exception exception, THRUFolder destFolder, Selection content)
        {
            if (exception is ServerChangedException)
            {
                CloseOnError(exception);
                return;
            }

            // Raised by Mover's create-permission check on the destination. The dialog stays open
            // so that another folder can be picked.
            if (exception is FolderNotAvailableException)
            {
                string path = StringUtils.FilePathUtil.CreatePath(selectedFolder, model);
                string message =
                    "Folder " + path + " is no longer\navailable for moving folders and files to.\n\n" +
                    "Please select another folder.";
                Show.Error(message);
                return;
            }

            // Any other error is shown by MoveErrorHelper. Only SOURCE_ACCESS_DENIED closes the
            // dialog; after the other results the user can still choose a different destination.
            MoveErrorType result = MoveErrorHelper.HandleError(exception, destFolder, content);
            if (result == MoveErrorType.SOURCE_ACCESS_DENIED)
            {
                CloseDialog();
            }
        }

        #endregion

        private void OnSelectionChanged(Selection selection)
        {
            bool moveEnabled = false;
            if (selection.SelectedItems.Count == 1)
            {
                moveEnabled = CanMoveTo((IFolder) selection.SelectedItems[0]);
            }
            dialog.OkButton.Enabled = moveEnabled;
        }

        private void OnUpdateData(FolderChangeEventArgs args)
        {
            dialog.OkButton.Enabled = CanMoveTo(model.CurrentFolder);
        }

        /// <summary>
        /// A navigation updates the folder's data before it becomes the current folder, so the
        /// Move button follows the change of the current folder too.
        /// </summary>
        private void OnChangeCurrentFolder(IFolder folder)
        {
            dialog.OkButton.Enabled = CanMoveTo(folder);
        }

        private bool CanMoveTo(IFolder folder)
        {
            // A folder that is not a THRU folder is never a valid target. For a THRU folder,
            // CanMove.ToFolder decides from the content being moved and the model.
            bool moveEnabled = false;
            folder.Accept(
                Do.WithTHRUFolder(
                    delegate(THRUFolder thruFolder)
                    {
                        moveEnabled = CanMove.ToFolder(thruFolder, content, model);
                    }));
            return moveEnabled;
        }

        public void Dispose()
        {
            // These removals are unconditional because removing a handler that was never added has
            // no effect on a C# event. This lets Dispose run before any browser exists, as it does
            // at the start of CreateBrowser.
            model.AfterDataUpdate -= OnUpdateData;
            model.CurrentFolderChanged -= OnChangeCurrentFolder;
            if (explorer != null)
            {
                explorer.SelectionProvider.SelectionChanged -= OnSelectionChanged;
                explorer.FoldersPaneView.NodePostProcessor -= ChangeFolderIcon;
                explorer.Dispose();
                explorer = null;
            }
            if (dialog != null)
            {
                dialog.OkButton.Click -= OnClickMove;
                dialog.Load -= OnLoadDialog;
                dialog.Dispose();
                dialog = null;
            }
        }
    }

    /// <summary>
    /// Error handler placed first in the browser's chains. On a ServerChangedException it stops the
    /// other handlers and closes the dialog through CloseOnError, so that ShowDialog rethrows the
    /// error; other errors pass through untouched.
    /// </summary>
    class ServerChangedInMoveDialog : IErrorHandler
    {
        private MoveDialogController controller;

        public ServerChangedInMoveDialog(MoveDialogController controller)
        {
            this.controller = controller;
        }

        public void HandleError(BrowsingErrorArgs args)
        {
            if (args.Error is ServerChangedException)
            {
                args.StopProcessing = true;
                controller.CloseOnError(args.Error);
            }
        }
    }
}
