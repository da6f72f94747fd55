/*
 * Declares a disposable modeless panel whose only member of its own sets its text.
 */
using System;
using NORSALIO.Common.GUI.ModelessPanel;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.DistributionModifications
{
    public interface IDistributionModificationsPanel : IModelessPanel, IDisposable
    {
        void SetText(string text);
    }
}
