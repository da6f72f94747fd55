namespace NORSALIO.Outlook.Main
{
	using Microsoft.Office.Interop.Outlook;
	using NORSALIO.Common.Remoting;
	using NORSALIO.Outlook.Main.Compatibility;

	/// <summary>
	/// Startup once the host has loaded every add-in: the compatibility check and form publishing
	/// run first, then the rest of the startup waits for the first explorer (it runs at once when
	/// one is already open). The options page is offered from here on.
	/// </summary>
	public partial class AddinInit
	{
		private ExplorersRegistry explorers;

		public void StartupComplete()
		{
			app = locator.GetObject<Application>();
			((ApplicationEvents_10_Event)app).OptionsPagesAdd += AddOptionsPage;

			locator.GetObject<ICompatibilityChecker>().CheckCompatibility();
			locator.GetObject<IFormPublisher>().PublishFormsIfNeeded();

			explorers = locator.GetObject<ExplorersRegistry>();
			if (explorers.ExplorersOpened > 0)
			{
				FinishStartup();
			}
			else
			{
				explorers.FirstExplorerCreated += FinishStartup;
				explorers.StartupComplete(app);
			}
		}

		/// <summary>
		/// Runs once; the remoting channel is closed last, after the host's events are let go.
		/// </summary>
		public void Dispose()
		{
			if (isDisposed) return;
			isDisposed = true;

			if (app != null)
				((ApplicationEvents_10_Event)app).OptionsPagesAdd -= AddOptionsPage;
			if (explorers != null)
				explorers.FirstExplorerCreated -= FinishStartup;
			locator.GetObject<NORSALIO.Common.IScheduler>().Stop();
			RemotingHelper.Unregister(remotingChannel);
			app = null;
		}
	}
}
