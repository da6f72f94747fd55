/*
 * Menu action that turns the preview pane on and off. The state starts from the configuration.
 * Each run flips it, writes it back and applies the configuration, passes it to the switcher
 * callback, then sets every attached menu item's check mark to match.
 */
using System;
using NORSALIO.Config;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions.ActionControls;
using NORSALIO.TransferManager.Config;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane
{
  public class SwitchPreviewPane : BaseAction
  {
    private ITMWritableConfigurationModel config;

    private Action<bool> switcher;

    private bool visible;

    public SwitchPreviewPane(ITMWritableConfigurationModel config, Action<bool> switcher)
    {
      this.config = config;
      this.switcher = switcher;
      visible = config.DistPreviewPaneStatus;
    }

    protected override void ExecuteAction()
    {
      visible = !visible;
      config.DistPreviewPaneStatus = visible;
      config.ApplyChanges();
      switcher(visible);
      SyncMenuItemChecks();
    }

    public override void AddControl(IActionControl control)
    {
      // A control added later has its check mark set to the current state straight away.
      base.AddControl(control);
      SyncMenuItemCheck(control);
    }

    private void SyncMenuItemChecks()
    {
      foreach (IActionControl control in AssociatedControls)
      {
        SyncMenuItemCheck(control);
      }
    }

    private void SyncMenuItemCheck(IActionControl control)
    {
      // Only menu controls carry a check mark; other control types are left unchanged.
      if (control is MenuActionControl)
      {
        ((MenuActionControl)control).Checked = visible;
      }
    }
  }
}
