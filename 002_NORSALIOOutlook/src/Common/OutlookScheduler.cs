/*
 * Keeps the base Scheduler's Interval in step with the configured cache reload interval. The
 * interval is converted from minutes to milliseconds at construction and again on every
 * configuration update.
 */
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Config;
using NORSALIO.Outlook.Main.Config;
using log4net;

namespace NORSALIO.Outlook.Common
{
	public class OutlookScheduler : Scheduler
	{
		private IConfigurationManager confManager;

		public OutlookScheduler(IConfigurationManager confManager)
		{
			this.confManager = confManager;
			confManager.OnConfigurationUpdated += OnConfigUpdated;
			// For example, a setting of 5 gives 5 * 60 * 1000 = 300000 ms.
			Interval = (long)(confManager.DistCacheReloadInterval * 60 * 1000);
		}

		private void OnConfigUpdated(IConfigurationModel model, Dictionary<string, Pair<object, object>> changes)
		{
			Interval = (long)(confManager.DistCacheReloadInterval * 60 * 1000);
		}

		public override void Dispose()
		{
			base.Dispose();
			// Unsubscribing stops the configuration manager from calling back into this disposed
			// scheduler.
			confManager.OnConfigurationUpdated -= OnConfigUpdated;
		}
	}
}
