using System.Collections.Generic;
using NORSALIO.Distribution;
using NORSALIO.Common;

namespace NORSALIO.Outlook.MyDistrib.Cache
{
	/// <summary>
	/// Represents classes that allow to update distribution cache.
	/// </summary>
	public interface IDistributionCacheUpdate
	{
		/// <summary>
		/// Adds the specified distribution to the cache.
		/// </summary>
		/// <param name="info">Distribution to be added.</param>
		void Add(DistributionInfo info);
		
		/// <summary>
		/// Reloads distribution from cache.
		/// </summary>
		/// <param name="distribution">Distribution to reload.</param>
		/// <returns>Reloaded distribution.</returns>
		IDistributionInfo Reload(IDistributionInfo distribution);

		/// <summary>
		/// Removes passed distribution from cache.
		/// </summary>
		/// <param name="distInfo">Distribution to be removed.</param>
		void Remove(IDistributionInfo distInfo);

		/// <summary>
		/// Removes passed distributions from cache.
		/// </summary>
		/// <param name="distributions">List of distributions to be removed.</param>
		/// <param name="expTime">Expiration timer used to compute the distribution expirationDate property.</param>
		void Expire(System.Collections.Generic.IList<IDistributionInfo> distributions, UniversalDateTime expTime);

		/// <summary>
		/// Reloads distributions list from offline file.
		/// </summary>
		/// <param name="loginDataChanged">
		/// True if login data has just changed so that event should be fired with new parameter.
		/// </param>
		void ReloadDistributionList(bool loginDataChanged);
	}
}
