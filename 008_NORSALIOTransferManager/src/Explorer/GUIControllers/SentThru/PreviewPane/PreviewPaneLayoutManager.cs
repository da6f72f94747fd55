/*
 * Shows or hides preview pane panels to suit one distribution. With no distribution the whole
 * foreground is hidden. Otherwise each recipient row and the attachments row appears only when it
 * has entries. Init must run first, because both update methods read the stored controls.
 */
using NORSALIO.Common;
using NORSALIO.Distribution;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane
{
  public class PreviewPaneLayoutManager : IPreviewPaneLayoutManager
  {
    private PreviewPaneLayoutControls controls;

    public void Init(PreviewPaneLayoutControls layoutControls)
    {
      controls = layoutControls;
    }

    public void UpdateLayout(IDistributionInfo info)
    {
      if (info == null)
      {
        controls.ForegroundPanel.Visible = false;
      }
      else
      {
        // Layout of the attachments panel's parent is suspended while several Visible flags
        // change, then resumed once with an immediate layout pass.
        controls.Attachments.Parent.SuspendLayout();
        controls.ForegroundPanel.Visible = true;
        controls.BrowserPanel.Visible = true;
        controls.ErrorPanel.Visible = false;
        controls.Attachments.Visible = !info.Attachments.IsEmpty;
        controls.BccRecipients.Visible = !CollectionUtils.Is.NullOrEmpty(info.Recipients.Bcc);
        controls.CcRecipients.Visible = !CollectionUtils.Is.NullOrEmpty(info.Recipients.Cc);
        controls.ToRecipients.Visible = !CollectionUtils.Is.NullOrEmpty(info.Recipients.To);
        controls.Attachments.Parent.ResumeLayout(true);
      }
    }

    public void UpdateLayoutOnError(IDistributionInfo info, string errorMessage)
    {
      // The normal layout runs first and the error panel is shown afterwards, because UpdateLayout
      // hides it for any non-null info.
      UpdateLayout(info);
      controls.ErrorPanel.Visible = true;
    }
  }
}
