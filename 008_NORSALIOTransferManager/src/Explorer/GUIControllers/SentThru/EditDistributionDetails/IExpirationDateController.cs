/*
 * Declares the controller that binds a date picker and an expire-now button. Callers can set and
 * read the expiration date, and a previous expiration date can be read separately.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Common;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public interface IExpirationDateController : IUndoableActionController,
        IActionHandlerStateChangedNotifier, IDisposable
    {
        void Init(DateTimePicker dateTimePicker, Button buttonExpireNow);
        void SetExpirationDate(UniversalDateTime expirationDate);
        UniversalDateTime GetExpirationDate();
        UniversalDateTime GetPreviousExpirationDate();
    }
}
