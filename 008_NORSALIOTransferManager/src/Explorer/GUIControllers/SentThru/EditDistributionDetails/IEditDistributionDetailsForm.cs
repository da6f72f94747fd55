/*
 * Declares the distribution details form as its controllers see it. The form exposes the
 * sub-controllers it hosts and accepts actions, a state-change collector and a callback for
 * undoable actions. It is filled once with fixed text and mirrors the WinForms Form members the
 * controllers need: visibility, activation, closing, cross-thread Invoke and lifecycle events.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Common.GUI;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.DistributionModifications;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public interface IEditDistributionDetailsForm : IFormLayoutParameters, IWin32Window, IDisposable
    {
        IAttachmentsListViewController AttachmentsListViewController { get; }
        IDistributionModificationsController DistributionModificationsController { get; }
        IExpirationDateController ExpirationDateController { get; }
        IStatusBarController StatusBarController { get; }

        /// <summary>
        /// Each recipient field (Bcc, Cc and To) has its own list controller.
        /// </summary>
        IRecipientsListViewController RecipientsBccController { get; }
        IRecipientsListViewController RecipientsCcController { get; }
        IRecipientsListViewController RecipientsToController { get; }

        /// <summary>
        /// Write-only: the form receives a callback that takes an IUndoableAction.
        /// </summary>
        Action<IUndoableAction> ActionActivated { set; }

        void InitActions(EditDistributionDetailsActions actions);

        void InitStateChangedNotificationsCollector(
            IStateChangedNotificationsCollector collector);

        /// <summary>
        /// All six values, including both dates, arrive as plain strings, so any formatting is done
        /// by the caller.
        /// </summary>
        void InitInvariableInformation(string subject,
            string expirationDate, string sentDate, string publicMessage,
            string privateMessage, string password);

        bool IsDisposed { get; }
        bool Visible { get; set; }

        void Activate();
        void Close();
        void Hide();

        /// <summary>
        /// Matches Control.Invoke, which lets a caller on another thread run a delegate on the
        /// form's UI thread.
        /// </summary>
        object Invoke(Delegate method);

        event FormClosedEventHandler FormClosed;
        event FormClosingEventHandler FormClosing;
        event EventHandler SizeChanged;
        event EventHandler Load;
    }
}
