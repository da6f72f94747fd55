/*
 * Relays distribution-folder notifications to subscribers. Each interface method or setter raises
 * its matching event through CollectionUtils.Fire.Event and passes its arguments unchanged, so
 * senders and listeners never reference each other directly.
 */
#region Using directives

using System;

using NORSALIO.Outlook.Common;
using NORSALIO.Distribution;
using NORSALIO.Common.Utils;
using NORSALIO.Common;

#endregion

namespace NORSALIO.Outlook.MyDistrib {
  public class DistFolderEventDispatcher : IDistFolderEventDispatcher {
    #region IDistFolderEventDispatcher Members

    public void Update(IDistributionInfo info) {
      CollectionUtils.Fire.Event(this.UpdateSuccess, info);
    }

    public void ErrorUpdating(IDistributionInfo info, string errorMessage) {
      CollectionUtils.Fire.Event(this.UpdateError, info, errorMessage);
    }

    /// <summary>
    /// Write-only. Every assignment raises PreviewPaneVisibilityChanged with the new value, even
    /// when the value is unchanged.
    /// </summary>
    public bool OnScreen {
      set { CollectionUtils.Fire.Event(this.PreviewPaneVisibilityChanged, value); }
    }

    public void ReloadDistributionInfo() {
      CollectionUtils.Fire.Event(this.ReloadDistributionSignaled);
    }

    public void EditDistribution() {
      CollectionUtils.Fire.Event(EditDistributionSignaled);
    }

    public void RefreshCache() {
      CollectionUtils.Fire.Event(this.RefreshCacheSignaled);
    }

    /// <summary>
    /// Raised by Update. UpdateError is raised by ErrorUpdating with both the info and the message.
    /// </summary>
    public event Action<IDistributionInfo> UpdateSuccess;
    public event BinaryAction<IDistributionInfo, string> UpdateError;
    public event Action<bool> PreviewPaneVisibilityChanged;
    public event NoArgsAction ReloadDistributionSignaled;
    public event NoArgsAction EditDistributionSignaled;
    public event NoArgsAction RefreshCacheSignaled;

    #endregion
  }
}
