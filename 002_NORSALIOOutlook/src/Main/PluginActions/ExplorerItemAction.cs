/*
 * Lets a single-mail-item action run from the explorer. It is enabled only when exactly one mail
 * item is selected in a mail folder that is neither the Outbox nor a THRU folder. Executing sets
 * the selected item as the action's Arg and runs the action.
 */
using System;
using Microsoft.Office.Interop.Outlook;
using _MailItem = Microsoft.Office.Interop.Outlook._MailItem;
using _NameSpace = Microsoft.Office.Interop.Outlook._NameSpace;

namespace NORSALIO.Outlook.Main.PluginActions
{
  public class ExplorerItemAction : BaseExplorerAction
  {
    private readonly IMailItemAction action;

    public ExplorerItemAction(IMailItemAction action)
        : base(false)
    {
      this.action = action;
    }

    protected override void OnSelectionChanged(IExplorerProcessor explorer, ExplorerSelection selection)
    {
      if (explorer.OutboxSelected || !explorer.MailFolderSelected || explorer.THRUFolderSelected)
      {
        Enabled = false;
      }
      else
      {
        // Example: in an ordinary mail folder, one mail item selected enables the action, and two
        // selected disable it.
        Enabled = selection.Count == 1 && selection.MailItemSelected;
      }
    }

    protected override void ExecuteAction(IExplorerProcessor explorer)
    {
      _MailItem selectedItem = explorer.SelectedItem;
      // With no selected mail item, nothing runs.
      if (selectedItem == null) return;

      using (NORSALIO.Platform.Com.Object(selectedItem))
      {
        action.Arg = selectedItem;
        action.Execute();
      }
    }
  }
}
