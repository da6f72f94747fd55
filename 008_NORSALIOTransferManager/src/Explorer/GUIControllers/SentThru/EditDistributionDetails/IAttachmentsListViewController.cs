/*
 * Declares the attachments list controller: a generic list-view controller over IAttachment that
 * is filled through SetupItems and also raises undoable actions and state-change notifications.
 */
using System.Collections.Generic;
using NORSALIO.Common.Distribution;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public interface IAttachmentsListViewController : IListViewGenericsController<IAttachment>,
        IUndoableActionController,
        IActionHandlerStateChangedNotifier
    {
        void SetupItems(List<IAttachment> attachments);
    }
}
