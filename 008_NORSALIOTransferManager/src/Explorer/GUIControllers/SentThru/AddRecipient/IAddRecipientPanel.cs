/*
 * Declares a modeless, disposable panel for entering recipient addresses. It is given a recipient
 * type and a width, and raises an event when an address changes.
 */
using System;
using NORSALIO.Common.GUI.ModelessPanel;
using static NORSALIO.Distribution.RecipientUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.AddRecipient
{
    public interface IAddRecipientPanel : IModelessPanel, IDisposable
    {
        event Action<RecipientAddressChangedEventArgs> RecipientAddressChanged;

        RecipientType RecipientType { set; }

        int PanelWidth { set; }
    }
}
