using System.Collections.Generic;

using NORSALIO.Distribution;
using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.MyDistrib.Cache
{
	/// <summary>
	/// Represents classes that operate on cache of distributions.
	/// </summary>
	public interface IDistributionCache : IDistributionCacheUpdate
	{
		/// <summary>
		/// Returns true if cache is empty.
		/// </summary>
		bool Empty { get; }
	
		/// <summary>
		/// Returns list of cached distributions.
		/// </summary>
		IList<IDistributionInfo> Distributions { get; }
		
		/// <summary>
		/// Returns underlying dictionary.
		/// </summary>
		Dictionary<DistributionKey, MergedDistributionInfo> Items { get; }
		
		/// <summary>
		/// Fired whenever distributions have been updated. 
		/// </summary>
		event BinaryAction<bool, IList<IDistributionInfo>> DistributionsUpdated;

		/// <summary>
		/// Fired whenever distribution is updated.
		/// </summary>
		event System.Action<IDistributionInfo> DistributionUpdated;

		/// <summary>
		/// Fired whenever new distribution is removed.
		/// </summary>
		event System.Action<IDistributionInfo> DistributionRemoved;
	}
}
