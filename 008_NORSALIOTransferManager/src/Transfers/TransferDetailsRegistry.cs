/*
 * Keeps one details controller per folder transfer item in a Hashtable keyed by the item.
 * GetDetailsFor creates and initialises a controller on the first request for a folder and returns
 * the cached one on later requests. When a controller is closed through its FormClose event or
 * CloseDetailsFor, it is removed and disposed, so the next request builds a fresh one. Clear and
 * Dispose dispose every cached controller and then empty the table.
 */
using System;
using System.Collections;

using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers
{
    public class TransferDetailsRegistry : ITransferDetailsRegistry, IDisposable
    {
        Hashtable controllers = new Hashtable();

        public ITransferDetailsController GetDetailsFor(IFolderTransferItem folder, ITransferPaths paths)
        {
            if (!controllers.Contains(folder))
            {
                ITransferDetailsControllerInit controller = CreateController(folder, paths);
                controllers[folder] = controller;

                // This subscription lets the registry forget the controller as soon as its form
                // closes.
                controller.FormClose += OnCloseDetailsForm;
            }
            return (ITransferDetailsController) controllers[folder];
        }

        public void CloseDetailsFor(IFolderTransferItem folder)
        {
            if (controllers.ContainsKey(folder))
            {
                CloseDetails((ITransferDetailsControllerInit) controllers[folder]);
            }
        }

        private static ITransferDetailsControllerInit CreateController(IFolderTransferItem folder, ITransferPaths paths)
        {
            ITransferDetailsControllerInit controller = new TransferDetailsController();
            controller.Init(folder, paths);
            return controller;
        }

        private void OnCloseDetailsForm(object sender, EventArgs e)
        {
            CloseDetails((ITransferDetailsControllerInit) sender);
        }

        private void CloseDetails(ITransferDetailsControllerInit controller)
        {
            // The entry is removed by controller.Folder, so that property has to return the same
            // key object that was passed to Init.
            controllers.Remove(controller.Folder);
            controller.Dispose();
        }

        public void Clear()
        {
            foreach (ITransferDetailsControllerInit controller in controllers.Values)
            {
                controller.Dispose();
            }
            // The table is emptied only after every controller has been disposed.
            controllers.Clear();
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
