/*
 * Shows and tears down the protected-message tab of an Outlook form. Enabling builds a layout
 * manager from the tab's message box, warning label and asterisk label. Enabling does nothing if a
 * manager already exists or if the tab is not found. Disabling is queued through safe.CallAsync.
 * It disposes the manager, disables and removes the tab, and then puts keyboard focus on the mail
 * tab's To field. Dispose releases the manager before the base controller.
 */
using System;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;
using NORSALIO.Common;
using NORSALIO.Outlook.Common;
using NORSALIO.Platform;
using MSForms;
using Safe = NORSALIO.Common.Utils.Safe;

namespace NORSALIO.Outlook.Main.Form
{
  public class TabBasedProtectedMessageController : ProtectedMessageController
  {
    private const string WARNING_LABEL_NAME = "lblAutomaticDeliveryWarning";
    private const string ASTERISK_LABEL_NAME = "lblAsterisk";
    private const string TO_TEXT_BOX_NAME = "To";

    private ISafeCall safe;

    private ProtectedMessageTabLayoutManager layoutManager;

    public TabBasedProtectedMessageController(IItemUtils itemUtils, ISafeCall safe)
      : base(itemUtils)
    {
      this.safe = safe;
    }

    protected override void EnableProtectedMessage()
    {
      // A non-null layoutManager means the tab is already set up, so repeated enable calls stop
      // here.
      if (layoutManager != null) return;

      UserForm protectedMsgTab = GetTab(PROTECTED_MSG_TAB);
      if (protectedMsgTab != null)
      {
        CreateLayoutManager(protectedMsgTab);
      }
    }

    private void CreateLayoutManager(UserForm protectedMsgTab)
    {
      Controls controls = protectedMsgTab.Controls;
      using (Com.Object(controls))
      {
        // All three controls are looked up by name while the Controls collection is held in its
        // Com.Object scope.
        IControl protectedMessageBox = (IControl) controls.Item(PROTECTED_MSG_TEXT_BOX_NAME);
        IControl protectedMessageLabel = (IControl) controls.Item(WARNING_LABEL_NAME);
        IControl asteriskLabel = (IControl)controls.Item(ASTERISK_LABEL_NAME);
        layoutManager = new ProtectedMessageTabLayoutManager(
          protectedMsgTab, protectedMessageBox, protectedMessageLabel, asteriskLabel);
      }
    }

    protected override void DisableProtectedMesage()
    {
      // The teardown runs later through safe.CallAsync, not inside this call.
      safe.CallAsync(DisableProtectedMessageAsync);
    }

    private void DisableProtectedMessageAsync()
    {
      Safe.Dispose(layoutManager);
      // Clearing the field lets a later EnableProtectedMessage build a new layout manager, not
      // return early.
      layoutManager = null;

      WithTab(PROTECTED_MSG_TAB, DisableProtectedMessageTab);
      // The tab is disabled before it is removed, and focus moves only after the removal.
      RemoveTab(PROTECTED_MSG_TAB);
      WithTab(MAIL_MSG_TAB, SetFocusOnToField);
    }

    private static void DisableProtectedMessageTab(UserForm protectedMsgTab)
    {
      protectedMsgTab.Enabled = false;
    }

    private static void SetFocusOnToField(UserForm mailMsgTab)
    {
      Controls controls = mailMsgTab.Controls;
      using (Com.Object(controls))
      {
        object toFieldArg = controls.Item(TO_TEXT_BOX_NAME);
        using (Com.Object(toFieldArg))
        {
          IControl toField = (IControl)toFieldArg;
          using (Com.Object(toField))
          {
            // If the form has no To control, the focus is left unchanged.
            if (toField != null)
            {
              // _GethWnd returns the window handle as an int, which is wrapped in an IntPtr for
              // the Win32 SetFocus call.
              IntPtr hWnd = new IntPtr(toField._GethWnd());
              NORSALIO.Platform.Win32.SetFocus(hWnd);
            }
          }
        }
      }
    }

    public override void Dispose()
    {
      // layoutManager is already null after a disable, and Safe.Dispose is called either way.
      Safe.Dispose(layoutManager);
      base.Dispose();
    }
  }
}
