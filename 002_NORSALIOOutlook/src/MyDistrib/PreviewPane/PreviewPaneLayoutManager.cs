#region Using directives

using NORSALIO.Distribution;
using NORSALIO.Common;

#endregion

namespace NORSALIO.Outlook.MyDistrib.PreviewPane {
  /// <summary>
  /// Init must be called before either update method; until then layoutControls is null.
  /// </summary>
  public class PreviewPaneLayoutManager : IPreviewPaneLayoutManager {
    public PreviewPaneLayoutManager() {
    }

    public void Init(PreviewPaneLayoutControls layoutControls) {
      this.layoutControls = layoutControls;
    }

    public void UpdateLayout(IDistributionInfo info) {
      // A null info hides only the foreground panel and leaves the other panels as they were.
      if (info == null) {
        layoutControls.ForegroundPanel.Visible = false;
      }
      else {
        layoutControls.ForegroundPanel.Visible = true;
        // Each section is shown only when it has entries. info.Recipients and info.Attachments
        // must not be null.
        layoutControls.ToRecipients.Visible =
          !NORSALIO.Common.CollectionUtils.Is.NullOrEmpty(info.Recipients.To);
        layoutControls.CcRecipients.Visible =
          !NORSALIO.Common.CollectionUtils.Is.NullOrEmpty(info.Recipients.Cc);
        layoutControls.BccRecipients.Visible =
          !NORSALIO.Common.CollectionUtils.Is.NullOrEmpty(info.Recipients.Bcc);
        layoutControls.Attachments.Visible =
          !info.Attachments.IsEmpty;
        // A normal update always hides the error panel.
        layoutControls.ErrorPanel.Visible = false;
      }
    }

    /// <summary>
    /// Error that occurred while retrieving distribution info from server cannot
    /// be set as member property of IDistributionInfo object (because IDistributionInfo
    /// is just a solid cache.
    /// So what happens here is to set up all the passed controls' visible states,
    /// except of course the error box
    /// </summary>
    /// <param name="info">Distribution information that failed to retrieve delievery summary</param>
    /// <param name="errorMessage">Error message describing what the
    /// error actually was</param>
    public void UpdateLayoutOnError(IDistributionInfo info, string errorMessage) {
      // Order matters: UpdateLayout hides the error panel, so it must run before the panel is
      // shown. errorMessage is not used here.
      this.UpdateLayout(info);
      layoutControls.ErrorPanel.Visible = true;
    }

    private PreviewPaneLayoutControls layoutControls;
  }
}
