/*
 * Declares a disposable controller for two status-strip labels, a main one and an expiry one,
 * which are updated with text and a will-expire flag.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public interface IStatusBarController : IDisposable
    {
        void Init(ToolStripStatusLabel mainLabel, ToolStripStatusLabel expireLabel);
        void UpdateInfo(string text, bool willExpire);
    }
}
