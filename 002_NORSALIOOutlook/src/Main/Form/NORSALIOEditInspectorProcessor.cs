/*
 * Drives the Outlook inspector that edits an existing distribution. PerformInit registers the
 * save-THRU-and-close and view-source actions and records the item's expiry time. OnSave runs only
 * while the item has unsaved changes: it repairs the expiry, writes the attachment list, saves the
 * item, resolves recipients and reports the update to the save action and the modifications
 * registry. The three setter-only dependencies must be assigned before PerformInit, because
 * PerformInit, OnSave and PerformClose use them without null checks. When the save action forbids
 * updates, an error is shown and the inspector is discarded.
 */
using System;
using NORSALIO.Outlook.Main.Form.GUI;
using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.MyDistrib;
using NORSALIO.Outlook.Main.PluginActions;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Common.GUI;
using NORSALIO.WS.Features;
using Microsoft.Office.Interop.Outlook;
using System.ComponentModel;

namespace NORSALIO.Outlook.Main.Form
{
	public class NORSALIOEditInspectorProcessor : BaseNORSALIOInspectorProcessor
	{
		public NORSALIOEditInspectorProcessor() : base(true) {}

		private ISaveThruAndClose saveThruAndClose;
		public ISaveThruAndClose SaveThruAndClose
		{
			set { saveThruAndClose = value; }
		}

		private ISynchronizeInvoke invoker;
		public ISynchronizeInvoke Invoker
		{
			set { invoker = value; }
		}

		private ILocalModificationsRegistry modificationsRegistry;
		public ILocalModificationsRegistry ModificationsRegistry
		{
			set { modificationsRegistry = value; }
		}
		
		/// <summary>
		/// Expiry of the item as last saved; it restores the field if the user clears it, and is
		/// refreshed after every save.
		/// </summary>
		private DateTime savedExpiryTime;

		protected override void PerformInit()
		{
			saveThruAndClose.Arg = this;
			ThruGuiManager.RegisterAction(PluginAction.SAVE_THRU_AND_CLOSE, saveThruAndClose);
			ThruGuiManager.RegisterAction(PluginAction.VIEW_SOURCE, new SimpleAction(new NoArgsAction(ViewSource)));
			ShowHelp.Arg = HelpChapters.EDITEMAIL;
			// Recorded before any edits, so the first save has a value to fall back to.
			savedExpiryTime = Item.ExpiryTime;
			
            if(saveThruAndClose.UpdateForbidden)
            {
            	// Run asynchronously through the invoker, so the error and the discard-close
            	// happen after PerformInit has returned.
            	Call.Using(invoker).Async(delegate()
            	{
					Show.Error("Editing distributions in the THRU folder is not supported.\nPlease restart Outlook to restore normal THRU folder operation.");
					CloseInspector(OlInspectorClose.olDiscard);
            	});
            }
		}
		
		protected override void OnGuiInitialized()
		{
			base.OnGuiInitialized();
			AttachmentsController.ResetEnabled = true;
			AttachmentsController.SaveState();
			protectedMsgController.ReadOnly = true;
		}
		
		protected override ServerFeatures GetSupportedFeatures()
		{
			ServerFeatures features = ServerFeatures.Empty();
			features.ModifyFeature(ServerFeature.PROTECTED_MESSAGE, HasProtectedMessage);
			return features;
		}

		protected override void PerformClose()
		{
			saveThruAndClose.Dispose();
		}

		protected override void OnSave()
		{
			// An item with no pending changes is left untouched, so neither the registry nor the
			// save action hears of it.
			if(!Item.Saved)
			{
				if(OutlookConsts.EMPTY_DATE == Item.ExpiryTime)
				{
					Item.ExpiryTime = savedExpiryTime;
				}
				DateTime savedDateTime = Item.ExpiryTime;
				// A time of day of zero, for example 12 May 00:00:00, sends the value through
				// CorrectDateTime; 12 May 14:30 keeps its time.
				if(savedDateTime - savedDateTime.Date == TimeSpan.Zero)
				{
					Item.ExpiryTime = NORSALIO.Distribution.DistributionUtils.CorrectDateTime(Item.ExpiryTime);
				}

				// Attachments are written before Item.Save so the saved item carries the current
				// list.
				ItemUtils.SaveAttachments(Item, AttachmentsController.GetAttachments());
				Item.Save();
				ItemUtils.ResolveRecipients(Item, false);				
				modificationsRegistry.ItemUpdated(Item);
                saveThruAndClose.ItemUpdated = true;
                savedExpiryTime = Item.ExpiryTime;
			}
		}

		private void ViewSource()
		{
			Safe.Call<_MailItem>(ProcessorUtils.ViewSource, Item);
		}
	}
}
