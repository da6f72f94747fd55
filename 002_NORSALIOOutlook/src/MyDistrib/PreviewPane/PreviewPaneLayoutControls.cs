/*
 * Bundles the six panels of the preview pane: the outer foreground panel, the To, Cc and Bcc
 * recipient panels, the attachments panel and the error panel. This lets them be handed around as
 * one object. All six are set once in the constructor, exposed read-only and never checked for
 * null.
 */
#region Using directives

using System.Windows.Forms;

#endregion

namespace NORSALIO.Outlook.MyDistrib.PreviewPane {
  public class PreviewPaneLayoutControls {
    public PreviewPaneLayoutControls(Panel foregroundPanel,
      Panel toRecipients,
      Panel ccRecipients,
      Panel bccRecipients,
      Panel attachments,
      Panel errors) {

      this.foregroundPanel = foregroundPanel;
      this.toRecipients = toRecipients;
      this.ccRecipients = ccRecipients;
      this.bccRecipients = bccRecipients;
      this.attachments = attachments;
      // The constructor's errors argument is stored here and exposed as ErrorPanel.
      this.errorPanel = errors;
    }

    #region Properties

    public Panel ForegroundPanel {
      get { return this.foregroundPanel; }
    }

    public Panel ToRecipients {
      get { return this.toRecipients; }
    }

    public Panel CcRecipients {
      get { return this.ccRecipients; }
    }

    public Panel BccRecipients {
      get { return this.bccRecipients; }
    }

    public Panel Attachments {
      get { return this.attachments; }
    }

    public Panel ErrorPanel {
      get { return this.errorPanel; }
    }

    #endregion

    private Panel foregroundPanel;

    private Panel toRecipients;
    private Panel ccRecipients;
    private Panel bccRecipients;
    private Panel attachments;
    private Panel errorPanel;
  }

}
