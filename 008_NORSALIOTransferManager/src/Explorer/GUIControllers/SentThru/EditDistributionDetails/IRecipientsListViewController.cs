/*
 * Declares the list controller for one kind of recipient. It specialises the generic list-view
 * controller for recipient data, raises undoable actions and state-change notifications, and keeps
 * an expired flag.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using static NORSALIO.Distribution.RecipientUtils;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.AddRecipient;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public interface IRecipientsListViewController :
        IListViewGenericsController<NORSALIORecipientData>,
        IUndoableActionController,
        IActionHandlerStateChangedNotifier
    {
        /// <summary>
        /// This Init overload also takes the add-recipient panel, the add button and the recipient
        /// type this list serves.
        /// </summary>
        void Init(IAddRecipientPanel panel, ListView list, Panel container, ImageList imageList, Button addButton, RecipientType recipientType);

        void SetupItems(List<NORSALIORecipientData> recipients, bool expired);

        bool IsExpired { get; set; }
    }
}
