/*
 * Runs the add-in's startup: the constructor registers an IPC remoting channel, and FinishStartup
 * resolves and starts services through the locator in a fixed order (registry, cache, scheduler,
 * listener), then hands the queue sync to StartIn.Background and reports the outcome to the
 * add-in. SyncDistributionQueue logs its own failures, and AddOptionsPage shows errors to the user
 * instead of throwing.
 */
namespace NORSALIO.Outlook.Main
{
	using System;
	
	using Microsoft.Office.Interop.Outlook;
	using log4net;
	
	using NORSALIO.Common;
	using NORSALIO.Common.Remoting;
	using ApplicationId = NORSALIO.Common.Remoting.ApplicationId;
	using NORSALIO.Common.Utils;
	using NORSALIO.Framework;
	using NORSALIO.Distribution;
	using NORSALIO.Distribution.Queue;
	using NORSALIO.Distribution.Processing;
	using NORSALIO.Outlook.Main.Form;
	using NORSALIO.Outlook.MyDistrib.Cache;


	public partial class AddinInit: IDisposable
	{
		private IUserMessage			userMessage;		
		private Application				app;
		private IServiceLocator			locator			= null;
		private Addin					addin;
		
		private global::System.Runtime.Remoting.Channels.IChannel	remotingChannel;
		
		private bool					isDisposed		= false;
		
		public AddinInit(IServiceLocator locator, IUserMessage userMessage, Addin addin)
		{
			this.locator 		= locator;
			this.userMessage 	= userMessage;
			this.addin			= addin;
			// The channel is registered as soon as the object is built, before any other startup
			// step runs.
			this.remotingChannel = RemotingHelper.RegisterIpcChannel(ApplicationId.NORSALIOOutlookAddIn);
		}
		
		private void FinishStartup()
		{
			try
			{						
		        locator.GetObject<IInspectorProcessorRegistryInit>().Init();
			
				locator.GetObject<IDistributionCacheInit>().Init();
				log.Debug("DistributionCache created");
				
				locator.GetObject<IScheduler>().Start();
				log.Debug("Background task scheduler started");
				
				// The returned string is unused; the point of this line is the locator lookup of
				// the listener.
				locator.GetObject<IDistributionListener>().ToString();		
				log.Debug("DistributionListener created");
				
				StartIn.Background(SyncDistributionQueue, locator, userMessage);

				// Reached only when every step above succeeded. Any other exception reports
				// ErrorStarting instead, while ObjectDisposedException is only logged and reports
				// neither.
				addin.Started();
			}
			catch(ObjectDisposedException ex)
			{
				log.Error("Locator is disposed", ex);
			}
			catch(System.Exception ex)
			{
				addin.ErrorStarting();
				userMessage.ShowError(ex);
			}
		}
		
		private static void SyncDistributionQueue(IServiceLocator objectLocator)
		{
			try
			{
				var thruFolderSync = objectLocator.GetObject<ITHRUFolderSync>();
				thruFolderSync.SyncWithQueue(objectLocator.GetObject<IDistributionQueue>());
				log.Debug("Distributions queue synchronized with THRU Folder");
			}
			catch(System.Exception ex)
			{
				log.Error("Error during synchronizing distribution queue", ex);
			}
		}
		private void AddOptionsPage(PropertyPages Pages)
		{
			try
			{
				Pages.Add(locator.GetObject<PropertyPage>(), "THRU");
			}
			catch(System.Exception ex)
			{
				userMessage.ShowError(ex);
			}
		}

		private static readonly ILog		log = LogManager.GetLogger(typeof(AddinInit));
	}
}
