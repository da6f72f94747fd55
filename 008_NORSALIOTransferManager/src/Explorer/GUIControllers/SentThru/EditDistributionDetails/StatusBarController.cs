/*
 * Holds two status-strip labels, the main text label and the expiry indicator, and updates both
 * together.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public class StatusBarController : IStatusBarController, IDisposable
    {
        private ToolStripStatusLabel mainLabel;
        private ToolStripStatusLabel expireLabel;

        public void Init(ToolStripStatusLabel mainLabel, ToolStripStatusLabel expireLabel)
        {
            this.mainLabel = mainLabel;
            this.expireLabel = expireLabel;
        }

        /// <summary>
        /// Init must run before this call; otherwise both label fields are null and setting their
        /// properties throws NullReferenceException.
        /// </summary>
        public void UpdateInfo(string text, bool willExpire) {
            mainLabel.Text = text;
            expireLabel.Visible = willExpire;
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
