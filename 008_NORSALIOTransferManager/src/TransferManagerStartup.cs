/*
 * Boots and tears down the transfer manager. The constructor loads the base object context; Init
 * then creates the global error handler, opens the IPC remoting channel, loads the main context as
 * a child of the base one, points the service locator and external dependencies at the contexts,
 * initializes configuration and publishes the application controller through
 * TmFormManagerSingleton. Dispose reverses these steps, and ShowInitialForm needs Init to have
 * run.
 */
using System;
using NORSALIO.Common;
using NORSALIO.Common.BugReport;
using NORSALIO.Common.Remoting;
using NORSALIO.Config;
using NORSALIO.Framework;
using Spring.Objects.Factory.Config;
using Spring.Objects.Factory.Support;
using Spring.Objects.Factory.Xml;
using ApplicationId = NORSALIO.Common.Remoting.ApplicationId;

namespace NORSALIO.TransferManager
{
	public class TransferManagerStartup : IDisposable
	{
		XmlObjectFactory tmContext;
		XmlObjectFactory globalCtx;

		ServiceLocator locator;

		GlobalErrorHandler globalErrorHandler;

		/// <summary>
		/// GUI thread invoker from the base context; it is initialized before the main context
		/// loads and later handed to the remoting form manager.
		/// </summary>
		IGuiThreadInvokerInit invoker;

		System.Runtime.Remoting.Channels.IChannel remotingChannel = null;


		public TransferManagerStartup()
		{
			this.globalCtx = Context.Load("NORSALIO.TransferManager.TransferManagerBaseContext.xml");
		}

		public XmlObjectFactory TmContext
		{
			get { return this.tmContext; }
		}

		/// <summary>
		/// Resolved from the base context on each access, so it works right after construction,
		/// before Init.
		/// </summary>
		public IUserMessage UserMessage
		{
			get { return (IUserMessage) this.globalCtx.GetObject("UserMessage"); }
		}

		public void InitSpringContext()
		{
			this.invoker = (IGuiThreadInvokerInit) globalCtx.GetObject("GuiThreadInvoker");
			this.invoker.Init();

			// The base context is passed as parent, so the main context can also resolve objects
			// defined in the base file.
			this.tmContext = Context.Load("NORSALIO.TransferManager.TransferManagerContext.xml", this.globalCtx);

			this.locator = this.globalCtx.GetObject("ServiceLocator") as ServiceLocator;
			// ConfigInitUtil receives this locator in Init, so it must point at the main context
			// before that call.
			this.locator.SetContext(this.tmContext);

			ExternalDependencies dependencies = this.locator.GetObject<ExternalDependencies>("ExternalDependencies");
			dependencies.GlobalCtx = this.globalCtx;
			dependencies.TmCtx = this.tmContext;
		}

		public void Init()
		{
			this.globalErrorHandler = new GlobalErrorHandler(this.UserMessage);

			this.remotingChannel = RemotingHelper.RegisterIpcChannel(ApplicationId.TransferManager);

			// Must come before the two calls below, which use the locator and the main context it
			// sets up; AppController would read a null TmContext otherwise.
			this.InitSpringContext();

			ConfigInitUtil.InitConfigModel(locator);

			// Last step, so remote DisplayTmForm calls reach the controller only after
			// configuration is set up; calls arriving earlier find a null invoker and are dropped.
			TmFormManagerSingleton.Startup(this.AppController, this.invoker);
		}

		/// <summary>
		/// Looked up by name in the main context on every access, so it is valid only after
		/// InitSpringContext has loaded that context.
		/// </summary>
		IApplicationController AppController
		{
			get { return (IApplicationController) this.TmContext.GetObject("ApplicationController"); }
		}

		public void Dispose()
		{
			// Done first so the remoting form manager stops forwarding to a controller whose
			// context is about to be disposed.
			TmFormManagerSingleton.Shutdown();

			this.locator = null;

			if (this.remotingChannel != null)
			{
				RemotingHelper.Unregister(this.remotingChannel);
				this.remotingChannel = null;
			}

			// The main context is disposed before its parent, the base context.
			DisposeIfNotNull(ref this.tmContext);
			DisposeIfNotNull(ref this.globalCtx);
			if (this.globalErrorHandler != null) this.globalErrorHandler.Dispose();
		}

		/// <summary>
		/// Takes the field by ref so it is set to null too, which makes a second Dispose skip the
		/// already disposed context.
		/// </summary>
		static void DisposeIfNotNull(ref XmlObjectFactory objectFactory)
		{
			if (objectFactory != null) {
				objectFactory.Dispose();
				objectFactory = null;
			}
		}

		/// <summary>
		/// The controller comes from the main context, so Init must have run first.
		/// </summary>
		public void ShowInitialForm(TmStartupParams args)
		{
			this.AppController.DisplayTmForm(args);
		}
	}
}
