/*
 * Tracks which distributions are open for editing and the Outlook mail item editing each one,
 * keyed by distribution key. Every method takes the instance lock through
 * MethodImplOptions.Synchronized, so calls from different threads run one at a time. StartEdit
 * replaces any item already stored under the key, and EndEdit on a key not being edited does
 * nothing.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using NORSALIO.Distribution;
using NORSALIO.WS;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.MyDistrib
{
	/// <summary>
	/// The distributions open for editing, each with the item that edits it.
	/// </summary>
	public class EditedDistributionsRegistry
	{
		private readonly Dictionary<DistributionKey, _MailItem> edited = new Dictionary<DistributionKey, _MailItem>();

		public EditedDistributionsRegistry(ICPRegistry cpRegistry)
		{
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool IsBeingEdited(DistributionKey key)
		{
			return edited.ContainsKey(key);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public _MailItem GetItem(DistributionKey key)
		{
			_MailItem item;
			// Null means the distribution is not being edited.
			return edited.TryGetValue(key, out item) ? item : null;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void StartEdit(DistributionKey key, _MailItem item)
		{
			edited[key] = item;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void EndEdit(DistributionKey key)
		{
			edited.Remove(key);
		}
	}
}
