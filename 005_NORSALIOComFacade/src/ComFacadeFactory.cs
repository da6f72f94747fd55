using System;
using System.Runtime.InteropServices;

using NORSALIO.Common;
using NORSALIO.Common.BugReport;
using NORSALIO.Common.Remoting;
using NORSALIO.ComFacade.Config;
using NORSALIO.Config;
using NORSALIO.Config.GUI;
using NORSALIO.Distribution;
using NORSALIO.Distribution.Processing;
using NORSALIO.Framework;
using Spring.Objects.Factory.Xml;
using ApplicationId = NORSALIO.Common.Remoting.ApplicationId;

namespace NORSALIO.ComFacade {
	/// <summary>
	/// The class a COM client (the Lotus Notes mail add-in) creates: it starts the facade as the
	/// other programs start and hands out the facade's objects.
	/// </summary>
	[ComVisible(true)]
	[Guid("6A0E3F52-7C1B-4D9A-9E2F-3B8D5C41A7E0")]
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("NORSALIO.ComFacade.ComFacadeFactory")]
	public class ComFacadeFactory : IComFacadeFactory {
		private XmlObjectFactory globalCtx;
		private XmlObjectFactory facadeCtx;
		private ServiceLocator locator;
		private IGuiThreadInvokerInit invoker;
		private GlobalErrorHandler globalErrorHandler;
		private System.Runtime.Remoting.Channels.IChannel remotingChannel;

		/// <summary>
		/// Order matters: the GUI invoker is initialised before the facade context that builds on
		/// it is loaded, and the channel is open before the listener and notifier register their
		/// remote objects on it.
		/// </summary>
		public ComFacadeFactory() {
			globalCtx = Context.Load("NORSALIO.ComFacade.BaseContext.xml");
			invoker = (IGuiThreadInvokerInit)globalCtx.GetObject("GuiThreadInvoker");
			invoker.Init();
			globalErrorHandler = new GlobalErrorHandler((IUserMessage)globalCtx.GetObject("UserMessage"));

			remotingChannel = RemotingHelper.RegisterIpcChannel(ApplicationId.NORSALIOOutlookAddIn);

			facadeCtx = Context.Load("NORSALIO.ComFacade.ComFacadeContext.xml", globalCtx);
			locator = (ServiceLocator)globalCtx.GetObject("ServiceLocator");
			locator.SetContext(facadeCtx);

			ConfigInitUtil.InitConfigModel(locator);

			// ToString only forces the locator to create the listener and the notifier, which
			// publish themselves for the Transfer Manager.
			locator.GetObject<IDistributionListener>().ToString();
			locator.GetObject<IDistributionNotifier>().ToString();
		}

		#region IComFacadeFactory
		/// <summary>
		/// A new processor on each call; it registers itself under a new id.
		/// </summary>
		public IAttachmentsProcessor GetAttachmentsProcessor() {
			return locator.GetObject<IAssignableAttachmentsProcessor>();
		}

		public IAttachmentsProcessor GetAttachmentsProcessorById(string id) {
			return locator.GetObject<IAttachmentsProcessorRegistry>().Get(id);
		}

		public void RemoveAttachmentsProcessorWithId(string id) {
			locator.GetObject<IAttachmentsProcessorRegistry>().Remove(id);
		}

		public IDistributionSender GetDistributionSender() {
			return locator.GetObject<IDistributionSender>();
		}

		public IDistributionNotifier GetDistributionNotifier() {
			return locator.GetObject<IDistributionNotifier>();
		}

		public IConfigurationRepository GetConfigurationRepository() {
			return locator.GetObject<IConfigurationRepository>();
		}

		public IComServerFeatures GetComServerFeatures() {
			return locator.GetObject<IComServerFeatures>();
		}

		public IDistributionQueueSync GetDistributionQueueSync() {
			return locator.GetObject<IDistributionQueueSync>();
		}

		public IOptionsDialogController GetOptionsDialogController() {
			return locator.GetObject<IOptionsDialogController>();
		}

		/// <summary>
		/// The facade context is disposed before its parent, and the channel is closed after the
		/// objects that were published on it.
		/// </summary>
		public void Shutdown() {
			locator.GetObject<DistributionNotifier>().Dispose();
			locator = null;
			facadeCtx.Dispose();
			globalCtx.Dispose();
			facadeCtx = null;
			globalCtx = null;
			if (remotingChannel != null) {
				RemotingHelper.Unregister(remotingChannel);
				remotingChannel = null;
			}
			globalErrorHandler.Dispose();
		}
		#endregion
	}
}
