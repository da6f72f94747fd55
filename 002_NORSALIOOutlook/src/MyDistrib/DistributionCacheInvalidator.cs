using System;

using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.Main;
using NORSALIO.WS;

namespace NORSALIO.Outlook.MyDistrib {
	using Cache;

    /// <summary>
    /// Invalidates the cache in scheduled fashion when its asked or on events
    /// </summary>
    internal class DistributionCacheInvalidator : ISchedulerTask {
		/// <summary>
		/// new DistributionCacheInvalidator
		/// </summary>
		/// <param name="explorersRegistry">explorers registry</param>
		/// <param name="cpRegistry">connection parameterers registry</param>
		/// <param name="cache">cache</param>
		/// <param name="userMessage">user messages</param>
		public DistributionCacheInvalidator(IExplorersRegistry explorersRegistry, ICPRegistry cpRegistry, IDistributionCacheInvalidate cache,
			IUserMessage userMessage) {
			this.userMessage = userMessage;
			this.explorersRegistry = explorersRegistry;
			this.cpRegistry = cpRegistry;
			this.cache = cache;

			// Both events route to CheckCP; the handlers must be removed in Dispose or the
			// registry keeps this instance alive.
			cpRegistry.CPChanged						+= OnCPChanged;
			cpRegistry.DefaultCPChanged					+= OnDefaultCPChanged;
		}

		/// <summary>
		/// Performs scheduled cache cleanup. Called from windows thread
		/// </summary>
		public void PerformTask() {
			// Scheduled refresh runs only while the distribution folder is the selected one;
			// otherwise the tick does nothing.
			if (explorersRegistry.THRUFolderSelected)
				cache.ScheduledUpdate();
		}

		/// <summary>
		/// Releases resources - unsubscribes from connection parameters events
		/// </summary>
		public void Dispose() {
			cpRegistry.CPChanged						-= OnCPChanged;
			cpRegistry.DefaultCPChanged					-= OnDefaultCPChanged;
		}

		private void OnCPChanged(IConnectionParameters newParams, IConnectionParameters oldParams) {
			// A change to a non-default connection is ignored; only the default one feeds the
			// cache.
			if (cpRegistry.GetDefaultCP().Equals(newParams))
				CheckCP(newParams, oldParams);
		}

		private void OnDefaultCPChanged(IConnectionParameters newParams, IConnectionParameters oldParams) {
			CheckCP(newParams, oldParams);
		}

		private void CheckCP(IConnectionParameters newParams, IConnectionParameters oldParams) {
			try {
				// Cache will be changed only if user/pass changed. Other params do not affect it.

				if (newParams.LoginDataChanged(oldParams))
					cache.LoginChanged(explorersRegistry.THRUFolderSelected);

			} catch (Exception e) {
				// Errors are shown to the user rather than rethrown, so a failing cache reset
				// never propagates into the registry's event raising.
				userMessage.ShowError(e);
			}
		}

		private IExplorersRegistry explorersRegistry;
		private ICPRegistry cpRegistry;
		private IDistributionCacheInvalidate cache;
		private IUserMessage userMessage;
	}
}
