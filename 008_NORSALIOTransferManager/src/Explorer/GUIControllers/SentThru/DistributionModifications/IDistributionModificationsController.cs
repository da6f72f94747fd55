/*
 * Declares a disposable controller that Init wires to a status-strip label, the parent form, the
 * status strip and a separate modifications panel form. Tooltip text is then passed in through
 * UpdateInfo.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.DistributionModifications
{
    public interface IDistributionModificationsController: IDisposable
    {
        void Init(ToolStripStatusLabel linkLabel,
                            Form parentForm,
                            StatusStrip statusStrip,
                            Form distributionModificationPanel);

        void UpdateInfo(string toolTipText);
    }
}
