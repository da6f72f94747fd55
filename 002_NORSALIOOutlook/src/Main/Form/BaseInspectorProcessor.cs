using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Outlook.Main.Form.GUI;
using NORSALIO.Outlook.Main.PluginActions;
using NORSALIO.Platform;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
	/// <summary>
	/// Binds a processor to one inspector window and its item. Init hands the processor to its
	/// GUI manager, lets the subclass register its actions (OnInit), then has the controls built.
	/// When the window closes the processor leaves the registry, which disposes it.
	/// </summary>
	public abstract class BaseInspectorProcessor : IInspectorProcessorInit
	{
		private int id;
		private Inspector inspector;
		private _MailItem item;
		private IInspectorGuiManager guiManager;
		private IInspectorProcessorRegistry registry;
		private IAction newMessage;

		public IInspectorProcessorRegistry Registry
		{
			set { registry = value; }
		}

		public IAction NewMessage
		{
			set { newMessage = value; }
		}

		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		public Inspector Inspector
		{
			get { return inspector; }
		}

		public _MailItem Item
		{
			get { return item; }
		}

		protected IInspectorGuiManager GuiManager
		{
			get { return guiManager; }
		}

		public virtual IRegions Regions
		{
			get { return null; }
		}

		public virtual IFeatured Features
		{
			get { return null; }
		}

		public IInspectorRibbonListener GetRibbonListener(Office2007.IRibbonControl control)
		{
			return guiManager;
		}

		public void Init(Inspector newInspector, IInspectorGuiManager newGuiManager)
		{
			inspector = newInspector;
			item = (_MailItem)newInspector.CurrentItem;
			guiManager = newGuiManager;
			((InspectorEvents_10_Event)inspector).Close += OnInspectorClose;
			guiManager.Init(this);
			guiManager.RegisterAction(PluginAction.NEW_THRU_MESSAGE, newMessage);
			OnInit();
			guiManager.CreateControls();
		}

		protected virtual void OnInit()
		{
		}

		public void CloseInspector(OlInspectorClose closeType)
		{
			inspector.Close(closeType);
		}

		private void OnInspectorClose()
		{
			registry.Remove(this);
		}

		protected virtual void OnClose()
		{
		}

		/// <summary>
		/// The subclass lets go first, then the GUI; the item and the window are released last.
		/// </summary>
		public void Dispose()
		{
			if (inspector == null) return;
			((InspectorEvents_10_Event)inspector).Close -= OnInspectorClose;
			OnClose();
			guiManager.Dispose();
			Com.Object(item).Dispose();
			Com.Object(inspector).Dispose();
			item = null;
			inspector = null;
		}
	}
}
