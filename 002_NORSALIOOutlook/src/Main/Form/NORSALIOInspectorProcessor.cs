/*
 * Drives the inspector for a new, not yet sent distribution. PerformInit reads the item's error
 * flag, wires the send and attach actions and disables sending when the distribution is already
 * being processed. Server features come live from the features provider, falling back to the copy
 * stored on the item, and each save stores the current features back on the item. Changes to the
 * default credentials or to the outbox settings reset the item's associated folder, but only for
 * items opened on error. Both event subscriptions made in the setters are removed in PerformClose.
 */
using MSForms;

using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Common.GUI;

using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.Main.Form.GUI;
using NORSALIO.Outlook.Main.PluginActions;
using NORSALIO.WS.Features;
using NORSALIO.WS;
using Com = NORSALIO.Platform.Com;

using log4net;
using Office = Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
	public class NORSALIOInspectorProcessor : BaseNORSALIOInspectorProcessor
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(NORSALIOInspectorProcessor));
        
		public NORSALIOInspectorProcessor() : base(false) {}
        
		private IThruProcessorAction sendThru;
		public IThruProcessorAction SendThru
		{
			set { sendThru = value; }
		}

		private IAttachFilesAndFolders attachFilesAndFolders;
		public IAttachFilesAndFolders AttachFilesAndFolders
		{
			set { attachFilesAndFolders = value; }
		}

		private IFeaturesProvider featuresProvider;
		public IFeaturesProvider FeaturesProvider
		{
			set { featuresProvider = value; }		
		}

		private NORSALIO.WS.ICPRegistry cpRegistry;
		public NORSALIO.WS.ICPRegistry CpRegistry
		{
			set
			{
				// Subscribing here means the registry must be set exactly once per processor;
				// PerformClose removes this handler.
				cpRegistry = value;
				cpRegistry.DefaultCPChanged += new NORSALIO.Common.Utils.BinaryAction <NORSALIO.WS.IConnectionParameters, NORSALIO.WS.IConnectionParameters>(OnChangeDefaultCredentials);
			}
		}
		
		private NORSALIO.Config.IWritableConfigurationModel config;
		public NORSALIO.Config.IWritableConfigurationModel Config
		{
			set { 
				config = value; 
				config.OnConfigurationUpdated += new NORSALIO.Config.ConfigurationUpdatedHandler(HandleConfigChanges);
			}
		}

		private void OnChangeDefaultCredentials(NORSALIO.WS.IConnectionParameters newCredentials, NORSALIO.WS.IConnectionParameters oldCredentials)
		{
			OutboxChanged();
		}

		private void HandleConfigChanges(NORSALIO.Config.IConfigurationModel model, System.Collections.Generic.Dictionary<string, NORSALIO.Common.CollectionUtils.Pair<object, object>> changes)
		{
			// Only the two outbox keys matter; other configuration changes are ignored.
			bool changedOutBox = changes.ContainsKey("IsCustomOutbox") || changes.ContainsKey("OutboxFolderPath");
			if(changedOutBox)
			{
				OutboxChanged();
			}
		}

		private void OutboxChanged()
		{
			// Only items flagged OpenedOnError react; for other items outbox changes are ignored.
			if(isOpenedOnError)
			{
				Safe.Call(
					delegate
					{
						AttachmentsController.NotifyOutboxChanged();
						// Setting the associated folder to InvalidFolderID after notifying the
						// attachments controller; any exception inside the block is handled by
						// Safe.Call.
						ItemUtils.SetPropertyValue<int>(Item, "AssociatedFolder", NORSALIO.Distribution.DistributionCreate.InvalidFolderID);
					});
			}
		}
		
		/// <summary>
		/// Read from the item in PerformInit; false until then.
		/// </summary>
		private bool isOpenedOnError = false;

		protected override void PerformInit()
		{
			isOpenedOnError = ItemUtils.GetPropertyValue<bool>(Item, "OpenedOnError");
			
			sendThru.Arg = this;
			attachFilesAndFolders.Arg = this;
			ThruGuiManager.RegisterAction(PluginAction.SEND_THRU, sendThru);
			ThruGuiManager.RegisterAction(PluginAction.ATTACH_FILES, attachFilesAndFolders);
			ShowHelp.Arg = HelpChapters.NEWEMAIL;
			
			// A distribution in SENDING state can still be viewed, but its send action is disabled
			// after the warning.
			if(NORSALIOItemStatus.SENDING == ProcessorUtils.GetDistributionStatus(Item))
			{
				ShowNotificationForItemInProcessing();
				sendThru.Enabled = false;
			}			
		}
		
		protected override ServerFeatures GetSupportedFeatures()
		{			
			IServerKey server = DistributionServer;
			// Read before the try so both the fallback path and the not-logged-in path can return
			// it.
			ServerFeatures savedFeatures = ProcessorUtils.GetServerFeatures(Item);
			try
			{
				// For the default server the provider is asked directly; for any other server the
				// silent variant is used and a null result falls back to the stored features.
				if(cpRegistry.IsDefault(server))
				{
					return featuresProvider.GetFeatures(server, true);
				}
				ServerFeatures currentFeatures = featuresProvider.GetFeaturesSilently(server, true);
				if(currentFeatures != null)
				{
					return currentFeatures;
				}
				return savedFeatures;
			}
			catch(WS.ServerChangedException)
			{
				// A server change restarts the whole lookup, reading DistributionServer again.
				return GetSupportedFeatures();
			}
			catch(WS.Exceptions.UserNotLoggedInException)
			{
				return savedFeatures;
			}
		}

		protected override void OnSave()
		{
			log.Debug("Save THRU Item: " + Item.Subject);
			// The first save moves CREATED to EDITED; later saves leave the status alone.
			if(NORSALIOItemStatus.CREATED == ProcessorUtils.GetDistributionStatus(Item))
			{
				ProcessorUtils.SetDistributionStatus(Item, NORSALIOItemStatus.EDITED);		
			}

			ItemUtils.SaveAttachments(Item, AttachmentsController.GetAttachments());
			// features is inherited state; storing it lets GetSupportedFeatures fall back to this
			// copy when the server cannot be reached.
			ProcessorUtils.SetServerFeatures(Item, features);			
		}

		protected override void OnGuiInitialized()
		{
			base.OnGuiInitialized();
			// A non-empty protected message turns the feature on even if the server features did
			// not include it.
			if(!NORSALIO.Common.CollectionUtils.Is.NullOrEmpty(ProtectedMessage))
			{
				Features.EnableFeature(ServerFeature.PROTECTED_MESSAGE);
			}
		}
		
		protected override void PerformClose()
		{
			try
			{
				// An item still in CREATED state was never saved, so closing deletes it; a COM
				// error here is logged and does not stop the unsubscribing below.
				if(NORSALIOItemStatus.CREATED == ProcessorUtils.GetDistributionStatus(Item))
				{
					log.Debug("Delete THRU Item: " + Item.Subject);
					ItemUtils.DeleteItem(Item);
				}	
			}
			catch(System.Runtime.InteropServices.COMException exc)
			{
				log.Error("Error during close inspector processor", exc);
			}
			// A new delegate over the same method and target compares equal, so these lines remove
			// the handlers added in the setters.
			config.OnConfigurationUpdated -= new NORSALIO.Config.ConfigurationUpdatedHandler(HandleConfigChanges);
			cpRegistry.DefaultCPChanged -= new NORSALIO.Common.Utils.BinaryAction <NORSALIO.WS.IConnectionParameters, NORSALIO.WS.IConnectionParameters>(OnChangeDefaultCredentials);
		}

		protected override void OnAttachmentsChanged(System.Collections.Generic.List<NORSALIO.Common.Distribution.IAttachment> was, System.Collections.Generic.List<NORSALIO.Common.Distribution.IAttachment> current)
		{
			attachFilesAndFolders.OnAttachmentsChanged(was, current);
		}

		private static void ShowNotificationForItemInProcessing()
		{
			string message =
				@"This distribution is being processed." + "\n" +
				@"Outlook will create a copy of this distribution for viewing its information." + "\n" +
				@"However please note that the 'Send THRU' action will be disabled.";
			Show.Warn(message);
		}
	}
}
