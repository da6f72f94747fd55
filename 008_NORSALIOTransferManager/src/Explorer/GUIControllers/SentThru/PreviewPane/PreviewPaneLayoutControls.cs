/*
 * Bundles the seven panels that make up the preview pane so they can be passed around as one
 * object. The constructor stores each panel once, and read-only properties expose them. The layout
 * manager receives this bundle in Init and switches the panels' visibility through it.
 */
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Distribution;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane
{
  public class PreviewPaneLayoutControls
  {
    private readonly Panel foregroundPanel;

    private readonly Panel errorPanel;

    private readonly Panel toRecipients;

    private readonly Panel ccRecipients;

    private readonly Panel bccRecipients;

    private readonly Panel attachments;

    private readonly Panel browserPanel;

    /// <summary>
    /// The parameters come in a different order from the fields, with errorPanel after attachments.
    /// All seven share the Panel type, so passing two panels in the wrong order would still
    /// compile.
    /// </summary>
    public PreviewPaneLayoutControls(Panel foregroundPanel, Panel toRecipients, Panel ccRecipients, Panel bccRecipients,
      Panel attachments, Panel errorPanel, Panel browserPanel)
    {
      this.foregroundPanel = foregroundPanel;
      this.toRecipients = toRecipients;
      this.ccRecipients = ccRecipients;
      this.bccRecipients = bccRecipients;
      this.attachments = attachments;
      this.browserPanel = browserPanel;
      this.errorPanel = errorPanel;
    }

    public Panel ForegroundPanel
    {
      get { return foregroundPanel; }
    }

    public Panel ToRecipients
    {
      get { return toRecipients; }
    }

    public Panel CcRecipients
    {
      get { return ccRecipients; }
    }

    public Panel BccRecipients
    {
      get { return bccRecipients; }
    }

    public Panel Attachments
    {
      get { return attachments; }
    }

    public Panel ErrorPanel
    {
      get { return errorPanel; }
    }

    public Panel BrowserPanel
    {
      get { return browserPanel; }
    }
  }
}
