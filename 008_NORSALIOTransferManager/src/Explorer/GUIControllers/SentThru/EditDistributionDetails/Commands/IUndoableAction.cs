/*
 * Extends IAction with disposal and with ExecuteWithUndo, which returns a further IAction.
 */
using System;
using NORSALIO.Common.GUI;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands
{
    public interface IUndoableAction : IAction, IDisposable
    {
        IAction ExecuteWithUndo();
    }
}
