/*
 * Moves selected files and folders to another folder and refreshes the views that show them. The
 * one-argument Move opens a move dialog over a clone of the explorer model and passes this object
 * in as the IPerformMove. The three-argument Move does the work: it runs a Mover under a progress
 * dialog against the server chosen by the registry, then decides whether and where to refresh. The
 * controller field links the two paths, because it is set only by the dialog path.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Browser;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Utils;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using System.Web.Services.Protocols;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations {
    public class MoveController : IMoveController, IPerformMove {
        private readonly IFTHWebServiceFactory serviceFactory;
        private readonly IBrowserFacadeFactory browserFactory;
        private readonly IExplorerMediator explorer;
        private IMoveDialogController controller;
        readonly ICPRegistry cpRegistry;
        private IUserMessage userMessage;
        public MoveController(IFTHWebServiceFactory serviceFactory,
            IBrowserFacadeFactory browserFactory,
            IExplorerMediator explorerMediator,
            ICPRegistry cpRegistry,
            IUserMessage userMessage) {
            this.cpRegistry = cpRegistry;
            this.userMessage = userMessage;
            this.serviceFactory = serviceFactory;
            this.browserFactory = browserFactory;
            explorer = explorerMediator;
        }
        public void Move(Selection content) {
            if (content.SelectedItems.Count == 0)
                return;
            // The dialog gets a cloned model, so browsing for a destination does not change the
            // explorer's own model. It also gets the currently expanded folders.
            controller = new MoveDialogController(explorer.Model.Clone(), explorer.FoldersPaneView.ExpandedFolders,
                                                                                browserFactory, explorer.Controller);
            controller.ShowDialog(content, this);
        }
        public void Move(THRUFolder folder, Selection content, IMoveResultReceiver resultReceiver) {
            // The default key is resolved through the registry to the actual server before the web
            // service is created.
            IServerKey serverKey = cpRegistry.GetActualServer(ServerKeys.Default);
            IFTHWebService service = serviceFactory.CreateWebService(serverKey);
            var mover = new Mover(service, folder, content, resultReceiver);
            string progressDialogFormat = "Moving selected {0}...";
            ProgressDialog.ShowProgress(mover.Move, mover, FileFolderMessage.Format(progressDialogFormat, content.SelectedItems), userMessage);
            if (NeedUpdateView(mover)) {
                // After an error, the dialog's explorer is refreshed if it exists. Otherwise,
                // including every error-free move, the main explorer is refreshed.
                if (mover.Error != null && controller != null && controller.Explorer != null) {
                    UpdateView(folder, content, mover, controller.Explorer);
                } else {
                    UpdateView(folder, content, mover, explorer);
                }
            }
        }
        /// <summary>
        /// A server change, a lost login or a SOAP fault means no refresh is attempted. Any other
        /// outcome, including success, refreshes.
        /// </summary>
        private static bool NeedUpdateView(Mover mover) {
            if (mover.Error is ServerChangedException ||
                mover.Error is UserNotLoggedInException ||
                mover.Error is SoapException) { 
                return false;
            }
            return true;
        }
        private void UpdateView(IFolder destinationFolder, Selection content, Mover mover, IBrowserFacade explorer) {
            // The folder chain from the model root down to the source folder, used to tell whether
            // the destination is one of them.
            List<IFolder> path = Path.In(explorer.Model).To<IFolder>(content.Parent);
            // Runs after the source refresh and also refreshes the destination, but only if the
            // destination is still in the model.
            Action<NavigateArgs> refreshFinishedAction = e => { if (explorer.Model.GetEntry(destinationFolder.Key) != null) explorer.Browser.SilentRefresh(destinationFolder); };
            // The destination is not on the source's path, so the source folder is refreshed first
            // and the destination afterwards through the callback.
            if (!path.Contains(destinationFolder)) {
                // A FolderNotAvailableException means the refresh goes through
                // SelectionSaveRefresher, which keeps the selection. Otherwise a plain silent
                // refresh is used.
                if (IsNeedToRestoreSelection(mover.Error)) {
                    new SelectionSaveRefresher(content.Parent, explorer).Refresh(refreshFinishedAction);
                } else {
                    explorer.Browser.SilentRefresh(content.Parent, refreshFinishedAction);
                }
            } else {
                // The destination is on the source's path, so only the destination is refreshed.
                explorer.Browser.SilentRefresh(destinationFolder);
            }
        }

        private static bool IsNeedToRestoreSelection(Exception error) {
            return error != null && error is FolderNotAvailableException;
        }
    }
}
