/*
 * Keeps the scheduler's Interval tied to the configured DistCacheReloadInterval times 60 * 1000,
 * both at construction and on every configuration update, so a value of 5 gives 300000.
 */
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Config;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.TransferManager.Config;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
    public class SentThruScheduler : Scheduler
    {
        private ITMConfigurationModel confModel;
        public SentThruScheduler(ITMConfigurationModel confModel)
        {
            this.confModel = confModel;
            confModel.OnConfigurationUpdated += OnConfigUpdated;
            this.Interval = confModel.DistCacheReloadInterval * 60 * 1000;
        }

        private void OnConfigUpdated(IConfigurationModel model, Dictionary<string, Pair<object, object>> changes)
        {
            this.Interval = confModel.DistCacheReloadInterval * 60 * 1000;
        }

		public override void Dispose()
		{ 
			base.Dispose();
			// Unsubscribing stops the configuration model from holding or calling this disposed
			// scheduler.
			confModel.OnConfigurationUpdated-=OnConfigUpdated;
		}


    }
}
