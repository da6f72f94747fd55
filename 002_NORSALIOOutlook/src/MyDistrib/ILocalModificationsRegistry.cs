using System;
using Microsoft.Office.Interop.Outlook;

using NORSALIO.Distribution;
using NORSALIO.Common;
using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.MyDistrib
{
	/// <summary>
	/// Represents classes that hold info about which distributions are different 
	/// locally than on the server.
	/// </summary>
	public interface ILocalModificationsRegistry : IDisposable
	{
		/// <summary>
		/// Initializes registry.
		/// </summary>
		void Init();
		
		/// <summary>
		/// Updates distribution info in the registry.
		/// </summary>
		/// <param name="info">Distribution info.</param>
		void UpdateLocalModifications(MergedDistributionInfo info);

		/// <summary>
		/// Handles distribution deletion event and removes it from the registry.
		/// </summary>
		/// <param name="info">Distribution indo.</param>
		void DistributionDeleted(IDistributionInfo info);
	
		/// <summary>
		/// Raised whenever distribution is modified.
		/// </summary>
		event BinaryAction<DistributionKey, ItemInfo> DistModifiedLocally;

		/// <summary>
		/// Sets new mail item for the distribution identified by its ID and user owning it's mail folder.
		/// </summary>
		/// <param name="item">New mail item instance.</param>
		void ItemUpdated(_MailItem item);
	
		/// <summary>
		/// Discards distribution local modifications.
		/// </summary>
		/// <param name="info">Distribution that should be removed from modifications list.</param>
		/// <remarks>
		/// It is safe to call this method even the distribution was not modified.
		/// </remarks>
		void DiscardModifications(IDistributionInfo info);
		
		/// <summary>
		/// Called by intercom whenever distributions are about to be expired.
		/// </summary>
		/// <remarks>
		/// Implementors should remove entries from the registry for all distributions that are subject 
		/// of discard as this events with well known parameters are fired at that time.
		/// </remarks>
		void BeforeDistributionsExpired(System.Collections.Generic.IList<IDistributionInfo> distributions, UniversalDateTime expirationDate);
	
		/// <summary>
		/// Returns true distribution with specified key is in the registry list and it is locally modified.
		/// </summary>
		/// <param name="key">Key identifying distribution.</param>
		/// <returns>True distribution with specified key is in the registry list and it is locally modified.</returns>
		bool IsLocallyModified(DistributionKey key);
	}
}
