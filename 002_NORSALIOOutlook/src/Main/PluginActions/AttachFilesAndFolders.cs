/*
 * Lets the user choose files and folders for the message in the inspector, and keeps the item's
 * distribution server in step with its remote attachments. PerformAction opens the file chooser on
 * the processor's distribution server. The chooser calls back AttachmentsAdded, which passes the
 * choice to the attachments controller. If anything is added and any of it is remote, the callback
 * stores the server on the item and binds the chooser. OnAttachmentsChanged undoes this when the
 * last remote attachment disappears.
 */
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Main.Form;
using NORSALIO.Outlook.Main.Form.Attachment;
using NORSALIO.Outlook.Main.Form.Attachment.Browser;
using NORSALIO.WS;


namespace NORSALIO.Outlook.Main.PluginActions
{
  public class AttachFilesAndFolders : BaseArgAction<ITHRUInspectorProcessor>, IAttachFilesAndFolders
  {
    public static readonly string READING_ERROR = "Error reading list of THRU files and folders from the THRU server.";

    private IFileChooser fileChooser;
    private IFTHInspectorProcessorUtils processorUtils;
    private IUserMessage userMessage;

    public AttachFilesAndFolders(
      IFileChooser fileChooser, IFTHInspectorProcessorUtils processorUtils, IUserMessage userMessage)
    {
      this.fileChooser = fileChooser;
      this.processorUtils = processorUtils;
      this.userMessage = userMessage;
    }

    private Microsoft.Office.Interop.Outlook._MailItem Item
    {
      get { return Arg.Item; }
    }

    protected override void PerformAction(ITHRUInspectorProcessor processor)
    {
      try
      {
        // The chooser reports the chosen attachments and their server through the AttachmentsAdded
        // callback.
        fileChooser.ShowDialog(processor.DistributionServer, AttachmentsAdded);
      }
      catch (WS.Exceptions.UserNotLoggedInException)
      {
      }
      catch (System.Exception e)
      {
        // A user who is not logged in gets no message. Any other failure shows READING_ERROR
        // together with the exception.
        userMessage.ShowError(READING_ERROR, e);
      }
    }

    private void AttachmentsAdded(List<IAttachment> attachments, IServerKey server)
    {
      // The server is recorded only when the controller reports that the attachments were added.
      if (AttachmentsController.AddAttachments(server, attachments))
      {
        if (Browser.Utils.Has.RemoteAttachments(attachments))
        {
          processorUtils.SetDistributionServer(Item, server);
          fileChooser.BindToServer();
        }
      }
    }

    private IAttachmentsViewController AttachmentsController
    {
      get { return Arg.AttachmentsController; }
    }

    public void OnAttachmentsChanged(List<IAttachment> was, List<IAttachment> current)
    {
      // Only the change from some remote attachments to none resets the server. Example: was =
      // {remote A}, current = {} resets it, while was = {}, current = {} does nothing.
      if (Browser.Utils.Has.RemoteAttachments(was) && !Browser.Utils.Has.RemoteAttachments(current))
      {
        processorUtils.SetDistributionServer(Item, ServerKeys.Default);
        fileChooser.UnbindFromServer();
      }
    }

    protected override void DoDispose()
    {
      // Only the file chooser is disposed here.
      fileChooser.Dispose();
    }
  }
}
