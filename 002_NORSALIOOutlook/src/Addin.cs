/*
 * Builds the add-in's object graph and drives its lifecycle. The constructor loads a base Spring
 * XML context, starts the GUI thread invoker, and hands the Outlook Application to
 * ExternalDependencies. It then loads the add-in context with the base one as parent and points
 * the service locator at it, so services can only be resolved after Init. The finished instance is
 * published for remoting last. Shutdown is split by Outlook version between Quit and Disconnect,
 * and both end in Dispose, which tears everything down in reverse order.
 */
using System.Collections.Generic;
using System.Threading;
using log4net;
using log4net.Config;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Common;
using NORSALIO.Common.BugReport;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Remoting;
using NORSALIO.Common.Utils;
using NORSALIO.Framework;
using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.Common.Hook;
using NORSALIO.Outlook.Main;
using NORSALIO.Outlook.Main.Form;
using NORSALIO.Platform;
using NORSALIO.WS;
using Outlook2007;
using Spring.Objects.Factory.Xml;
using ITHRUAddin = NORSALIO.Common.IAddin;

namespace NORSALIO.Outlook
{
	public class Addin : ITHRUAddin
	{
		/// <summary>
		/// Starts as STARTING in the constructor, becomes STARTED or FAILED_TO_START through
		/// Started and ErrorStarting, and becomes Disposed in Dispose.
		/// </summary>
		private AddinState state;

		private NORSALIO.Framework.ServiceLocator locator;
		private XmlObjectFactory globalCtx;
		/// <summary>
		/// Child of globalCtx, so Dispose releases it before its parent.
		/// </summary>
		private XmlObjectFactory addinCtx;

		private ShutdownForm shutdownForm;

		private IGuiThreadInvokerInit invoker;
		private IRibbonSupport ribbonSupport;
		private _FormRegionStartup formRegionSupport;
		private GlobalErrorHandler globalErrorHandler;

		private AddinInit initializer;
		private IOutlookUtils outlookUtils;

		private KeyboardHook gcKeyHook;

		/// <summary>
		/// Init must run before outlookUtils and AddinInit, because locator is only assigned inside
		/// Init. Remoting registration comes last, so remote callers reach a fully built instance.
		/// </summary>
		public Addin(Application app, IUserMessage userMessage)
		{
			state = AddinState.STARTING;
			globalErrorHandler = new GlobalErrorHandler(userMessage);
			Init(app);
			outlookUtils = locator.GetObject<IOutlookUtils>();

			initializer = new AddinInit(locator, userMessage, this);
			AddinRemotingSingleton.Startup(this, invoker);
		}

		static private readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Addin));

		#region IAddin Members
		public IServiceLocator Locator
		{
			get { return locator; }
		}

		public void StartupComplete()
		{
			initializer.StartupComplete();
		}

		public AddinState State
		{
			get { return state; }
		}

		public IRibbonSupport RibbonSupport
		{
			get { return ribbonSupport; }
		}

		public _FormRegionStartup FormRegionSupport
		{
			get { return formRegionSupport; }
		}

		public void Started()
		{
			state = AddinState.STARTED;
		}

		public void ErrorStarting()
		{
			state = AddinState.FAILED_TO_START;
		}

		/// <summary>
		/// Creates a new item, binds it to the server, stores the attachments and shows it without
		/// blocking the caller, since Display(false) opens it non-modally.
		/// </summary>
		public void CreateNewDistribution(IList<IAttachment> attachments, IServerKey server)
		{
			IFTHMailItemUtil digitizer = locator.GetObject<IFTHMailItemUtil>();
			IItemUtils itemUtils = locator.GetObject<IItemUtils>();
			_MailItem item = itemUtils.CreateNORSALIOItem();
			using (Com.Object(item))
			{
				digitizer.SetDistributionServer(item, server);
				digitizer.SaveAttachments(item, attachments);
				item.Display(false);
			}
		}

		#endregion

		private void Init(Application app)
		{
			globalCtx = Context.Load("NORSALIO.Outlook.BaseContext.xml");

			// The invoker is initialised before the add-in context loads, and it is also the one
			// handed to the remoting layer.
			invoker = (IGuiThreadInvokerInit)globalCtx.GetObject("GuiThreadInvoker");
			invoker.Init();

			var dependencies = (ExternalDependencies)globalCtx.GetObject("ExternalDependencies");
			dependencies.Application = app;

			addinCtx = Context.Load("NORSALIO.Outlook.AddinContext.xml", globalCtx);
			// The locator is defined in the base context but resolves objects from the add-in
			// context passed to SetContext.
			locator = (ServiceLocator)globalCtx.GetObject("ServiceLocator");
			locator.SetContext(addinCtx);
			locator.RegisterObjectName<Application>("Application");
			locator.GetObject<IOutlookUserMessageInit>().Init(app);
			locator.GetObject<ExplorersRegistry>().Init(app);

			ribbonSupport = locator.GetObject<IRibbonSupport>();
			formRegionSupport = locator.GetObject<_FormRegionStartup>();
		}

		/// <summary>
		/// The closing form runs on a background thread. Dispose happens here only on Outlook 2002;
		/// for 2003 and 2007 it happens in Disconnect instead.
		/// </summary>
		public void Quit()
		{
			ShowClosingForm();
			outlookUtils.IfVersionIs(OLVersion.OL2002, Dispose);
		}

		public void Disconnect()
		{
			outlookUtils.IfVersionIs(OLVersion.OL2003 | OLVersion.OL2007, Dispose);
			if (shutdownForm != null) shutdownForm.Disconnected();
			// The first collection runs after 500 ms, then one runs every 2000 ms.
			new Timer(RunGC, null, 500, 2000);
		}

		/// <summary>
		/// State is set first so State reports Disposed. Remoting is shut down before the contexts,
		/// so remote calls get AddinNotLoadedException instead of reaching disposed objects.
		/// </summary>
		private void Dispose()
		{
			state = AddinState.Disposed;

			AddinRemotingSingleton.Shutdown();
			initializer.Dispose();
			addinCtx.Dispose();
			globalCtx.Dispose();

			locator = null;
			addinCtx = null;
			globalCtx = null;
			globalErrorHandler.Dispose();
			CollectGarbage();
		}

		private void ShowClosingForm()
		{
			StartIn.Background(() =>
				{
					shutdownForm = new ShutdownForm();
					// ShowDialog blocks only the background thread that StartIn.Background
					// started.
					shutdownForm.ShowDialog();
				}, new UserMessageWithoutReporting());
		}

		private static void RunGC(object unused)
		{
			log.Debug("I'm GC and I'm here");
			CollectGarbage();
		}

		private static void CollectGarbage()
		{
			System.GC.Collect();
			// Blocks until the finalizers queued by the collection have run.
			System.GC.WaitForPendingFinalizers();
		}
		
		public void IntallGCKeystroke()
		{
			// The guard keeps repeated calls from installing more than one hook. Ctrl+Shift+Alt+G
			// then triggers RunGC.
			if (gcKeyHook == null)
			{
				IUserMessage userMessage = locator.GetObject<IOutlookUserMessageInit>();
				gcKeyHook = new KeyboardHook(userMessage);
				gcKeyHook.AddFilter(new KeyStroke("Ctrl+Shift+Alt+G"));
				gcKeyHook.KeyPressed += KeyHook_OnKeyPressed;
				gcKeyHook.Install();
				Show.Exclamation("Do not forget to remove call to InstallGCKeystroke after you finish with debug.", "GC Hook Installed!");
			}
		}

		private static void KeyHook_OnKeyPressed(object sender, KeyboardHookEventArgs e)
		{
			RunGC(null);
		}
	}
}
