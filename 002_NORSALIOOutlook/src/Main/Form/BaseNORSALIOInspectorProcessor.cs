/*
 * Shared base of the THRU message window processors. BaseInspectorProcessor.Init calls OnInit
 * here, so the setter properties (factories, attachments controller, help action, safe call, item
 * utils) must all be set before Init runs; OnInit uses them at once. Teardown goes the other way:
 * the base Dispose calls OnClose, which unhooks everything and lets the subclass close before the
 * filter and the attachments controller go.
 */
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.Main.Form.Attachment;
using NORSALIO.Outlook.Main.Form.Filters;
using NORSALIO.Outlook.Main.Form.GUI;
using NORSALIO.Outlook.Main.PluginActions;
using NORSALIO.WS;
using NORSALIO.WS.Features;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
	/// <summary>
	/// Base of the THRU message windows (new and edit). OnInit sets up the protected message, the
	/// message filter and the attachments controller, registers help, and then the subclass's
	/// actions (PerformInit). Once the form controls exist the item's saved attachments are listed
	/// and the server's features are read (GetSupportedFeatures) and offered to the protected
	/// message. Saving the item (its Write)
	/// calls OnSave.
	/// </summary>
	public abstract class BaseNORSALIOInspectorProcessor : BaseInspectorProcessor, ITHRUInspectorProcessor
	{
		/// <summary>
		/// Fixed at construction and passed only to the message filter factory in OnInit.
		/// </summary>
		private readonly bool readOnly;

		/// <summary>
		/// Null until OnGuiInitialized has run.
		/// </summary>
		protected ServerFeatures features;
		protected IProtectedMessageController protectedMsgController;
		private IMessageFilter messageFilter;

		private IItemUtils itemUtils;
		private IFTHInspectorProcessorUtils processorUtils;
		private IAttachmentsViewController attachmentsController;
		private IArgAction<HelpChapters> showHelp;
		private ISafeCall safe;
		private IMessageFilterFactory messageFilterFactory;
		private ProtectedMessageCtlFactory protectedMessageCtlFactory;

		protected BaseNORSALIOInspectorProcessor(bool readOnly)
		{
			this.readOnly = readOnly;
		}

		public IItemUtils ItemUtils
		{
			protected get { return itemUtils; }
			set { itemUtils = value; }
		}

		public IFTHInspectorProcessorUtils ProcessorUtils
		{
			protected get { return processorUtils; }
			set { processorUtils = value; }
		}

		public IAttachmentsViewController AttachmentsController
		{
			get { return attachmentsController; }
			set { attachmentsController = value; }
		}

		public IArgAction<HelpChapters> ShowHelp
		{
			protected get { return showHelp; }
			set { showHelp = value; }
		}

		public ISafeCall Safe
		{
			protected get { return safe; }
			set { safe = value; }
		}

		public IMessageFilterFactory MessageFilterFactory
		{
			set { messageFilterFactory = value; }
		}

		public ProtectedMessageCtlFactory ProtectedMessageCtlFactory
		{
			set { protectedMessageCtlFactory = value; }
		}

		protected IThruInspectorGuiManager ThruGuiManager
		{
			get { return (IThruInspectorGuiManager)GuiManager; }
		}

		/// <summary>
		/// Reads from the controller that OnInit creates, so this and HasProtectedMessage throw if
		/// called before Init.
		/// </summary>
		public string ProtectedMessage
		{
			get { return protectedMsgController.ProtectedMessage; }
		}

		protected bool HasProtectedMessage
		{
			get { return !NORSALIO.Common.CollectionUtils.Is.NullOrEmpty(ProtectedMessage); }
		}

		public IServerKey DistributionServer
		{
			get { return processorUtils.GetDistributionServer(Item); }
		}

		public IList<IAttachment> Attachments
		{
			get { return attachmentsController.GetAttachments(); }
		}

		public IMessageFilter MessageFilter
		{
			get { return messageFilter; }
		}

		/// <summary>
		/// The same controller that OnGuiInitialized hands to FeaturesProcessor, so callers see the
		/// features it was given.
		/// </summary>
		public override IFeatured Features
		{
			get { return protectedMsgController; }
		}

		public override IRegions Regions
		{
			get { return ThruGuiManager; }
		}

		protected override void OnInit()
		{
			// The controller is created and bound to the window before anything else, because
			// Features and ProtectedMessage depend on it.
			protectedMsgController = protectedMessageCtlFactory.Create();
			protectedMsgController.Init(Inspector);
			messageFilter = messageFilterFactory.GetFilter(Inspector, readOnly);
			messageFilter.Attach(Inspector);

			ThruGuiManager.RegisterAttachmentController(attachmentsController);
			// The base Init calls CreateControls after OnInit returns, so this handler must be in
			// place before then.
			ThruGuiManager.InitFinished += OnGuiInitialized;
			attachmentsController.ModelUpdated += OnAttachmentsChanged;
			ThruGuiManager.RegisterAction(PluginAction.THRU_HELP, showHelp);
			((ItemEvents_10_Event)Item).Write += OnWrite;

			// Runs last, so the subclass finds the controller, the filter and the attachment
			// handlers already set up.
			PerformInit();
		}

		protected abstract void PerformInit();

		protected abstract ServerFeatures GetSupportedFeatures();

		protected abstract void OnSave();

		protected abstract void PerformClose();

		protected virtual void OnGuiInitialized()
		{
			// The item's saved attachments are listed against the item's distribution server. Only
			// then are the server's features read and applied.
			attachmentsController.AddAttachments(DistributionServer, itemUtils.GetSavedAttachments(Item));
			features = GetSupportedFeatures();
			FeaturesProcessor.UpdateProvidedFeatures(features, protectedMsgController);
		}

		protected virtual void OnAttachmentsChanged(List<IAttachment> was, List<IAttachment> current)
		{
		}

		/// <summary>
		/// cancel is never set, so the write always goes ahead from here; OnSave runs through the
		/// safe call.
		/// </summary>
		private void OnWrite(ref bool cancel)
		{
			safe.Call(OnSave);
		}

		/// <summary>
		/// The item's Write handler is removed first, so a save during teardown no longer reaches
		/// OnSave.
		/// </summary>
		protected override void OnClose()
		{
			((ItemEvents_10_Event)Item).Write -= OnWrite;
			ThruGuiManager.InitFinished -= OnGuiInitialized;
			attachmentsController.ModelUpdated -= OnAttachmentsChanged;
			// Runs before the filter is detached and the attachments controller disposed, so the
			// subclass can still use them while it closes.
			PerformClose();
			messageFilter.Detach();
			attachmentsController.Dispose();
		}
	}
}
