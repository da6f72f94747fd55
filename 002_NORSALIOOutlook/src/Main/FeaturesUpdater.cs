/*
 * Scheduled task that asks the features provider to fetch features silently for the default server
 * keys, passing false.
 */
using NORSALIO.Common;
using NORSALIO.WS.Features;

namespace NORSALIO.Outlook.Main
{
	public class FeaturesUpdater: ISchedulerTask
	{
		IFeaturesProvider provider;

		public FeaturesUpdater(IFeaturesProvider provider)
		{
			this.provider = provider;
		}

		#region ISchedulerTask Members

		public void PerformTask()
		{
			provider.GetFeaturesSilently(WS.ServerKeys.Default, false);
		}

		#endregion
	}
}
