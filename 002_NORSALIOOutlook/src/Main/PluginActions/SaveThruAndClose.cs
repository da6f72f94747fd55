/*
 * Saves an edited distribution and closes the inspector. On disposal it cancels an update that was
 * not carried through. PerformAction saves the item, resolves its recipients and validates them,
 * and any failure there shows an error and stops. It then sends the update and closes the
 * inspector with a save. A ServerChangedException cancels the update and discards the changes. The
 * saveAndCloseEngaged flag and the updateForbidden flag decide whether DoDispose warns the user
 * and cancels the update.
 */
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Distribution;
using NORSALIO.Outlook.Main.Config;
using NORSALIO.Outlook.Main.Form;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using Microsoft.Office.Interop.Outlook;


namespace NORSALIO.Outlook.Main.PluginActions
{
  public class SaveThruAndClose : BaseArgAction<ITHRUInspectorProcessor>, ISaveThruAndClose
  {
    private IItemUtils itemUtils;
    private IDistributionValidator validator;
    private IDistributionUpdater updater;
    private IConfigurableWarning closingWarn;
    private IConfigurationManager config;

    /// <summary>
    /// itemUpdated becomes true once validation passes, and it can also be set from outside.
    /// </summary>
    private bool itemUpdated = false;
    private bool saveAndCloseEngaged = false;
    private bool updateForbidden = false;

    public SaveThruAndClose(
      IItemUtils itemUtils, IDistributionValidator validator, IDistributionUpdater updater,
      IConfigurableWarning closingWarn, IConfigurationManager config)
    {
      this.itemUtils = itemUtils;
      this.validator = validator;
      this.updater = updater;
      this.closingWarn = closingWarn;
      this.config = config;
    }

    protected override void OnSetArg()
    {
      this.Enabled = updater.UpdateAllowed(Arg.Item);
      // When updates are not allowed for this item, DoDispose later skips the warning and the
      // cancel.
      updateForbidden = !Enabled;
    }

    public bool ItemUpdated
    {
      get { return itemUpdated; }
      set { itemUpdated = value; }
    }

    public bool UpdateForbidden
    {
      get { return updateForbidden; }
    }

    protected override void PerformAction(ITHRUInspectorProcessor processor)
    {
      try
      {
        // The flag is cleared at the start, so any attempt that stops early leaves it false.
        saveAndCloseEngaged = false;
        processor.Item.Save();

        if (! itemUtils.ResolveRecipients(processor.Item, true))
        {
          processor.Item.Subject = processor.Item.Subject; //Cancelling changes in the form
          return;
        }

        validator.ValidateRecipients(processor.Item, false);
        itemUpdated = true;
        // The flag is set only after validation passes, before the update is sent.
        saveAndCloseEngaged = true;
      }
      catch (RecipientsException e)
      {
        Show.Error(ValidationErrorFormatter.FormatRecipientsError(e, "", " - "));
        return;
      }
      catch (System.Exception e)
      {
        Show.Exclamation(e.Message, "Microsoft Office Outlook");
        return;
      }

      try
      {
        updater.UpdateDistribution(processor.Item);
        processor.CloseInspector(OlInspectorClose.olSave);
      }
      catch (ServerChangedException)
      {
        updater.CancelUpdate(processor.Item);
        // saveAndCloseEngaged stays true here, so DoDispose does not cancel a second time.
        processor.CloseInspector(OlInspectorClose.olDiscard);
      }
      catch (UserNotLoggedInException)
      {
        // A user who is not logged in gets no message. Clearing the flag makes DoDispose cancel
        // the update.
        saveAndCloseEngaged = false;
      }
      catch (System.Exception e)
      {
        saveAndCloseEngaged = false;
        Show.Error(e);
      }
    }

    protected override void DoDispose()
    {
      // Only an update that was neither engaged nor forbidden is cancelled when the action is
      // disposed.
      if (! saveAndCloseEngaged && ! updateForbidden)
      {
        if (itemUpdated && config.NotifyOnCloseNORSALIOEditForm)
        {
          // If Display returns true, NotifyOnCloseNORSALIOEditForm becomes false, and later closes
          // skip the warning.
          config.NotifyOnCloseNORSALIOEditForm = !closingWarn.Display(false);
          config.ApplyChanges();
        }
        updater.CancelUpdate(Arg.Item);
      }
    }
  }
}
