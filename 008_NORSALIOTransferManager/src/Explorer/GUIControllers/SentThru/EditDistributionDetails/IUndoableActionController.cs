/*
 * Declares the single event through which a controller hands out IUndoableAction instances.
 */
using System;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public interface IUndoableActionController
    {
        event Action<IUndoableAction> ActionActivated;
    }
}
