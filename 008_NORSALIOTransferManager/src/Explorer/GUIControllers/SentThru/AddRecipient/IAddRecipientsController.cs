/*
 * Declares the controller for an add-recipient panel. It is bound to a panel through Init, shows
 * the form for a recipient type at a given position and width, and reports results through
 * RecipientsAdded.
 */
using System;
using System.Drawing;
using static NORSALIO.Distribution.RecipientUtils;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.AddRecipient
{
    public interface IAddRecipientsController : IDisposable
    {
        event Action<AddRecipientsController.RecipientsAddedEventArgs> RecipientsAdded;

        void Init(IAddRecipientPanel panel);

        void ShowForm(RecipientType type, Point panelPosition, int width);
    }
}
