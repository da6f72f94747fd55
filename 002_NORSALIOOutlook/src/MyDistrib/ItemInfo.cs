using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Outlook.Main.Form;

namespace NORSALIO.Outlook.MyDistrib {
	/// <summary>
	/// The item that edits a distribution in the Sent THRU folder: its entry id (which changes
	/// when the folder moves) and what the item held when it was last saved.
	/// </summary>
	public class ItemInfo {
		private string entryId;
		private ItemData data;

		public ItemInfo(_MailItem item, IItemUtils itemUtils, IDistributionUtils distUtils) {
			entryId = item.EntryID;
			data = new ItemData(itemUtils.GetRecipientAddresses(item), itemUtils.GetSavedAttachments(item),
				new UniversalDateTime(item.ExpiryTime, true), distUtils);
		}

		public string EntryId {
			get { return entryId; }
			set { entryId = value; }
		}

		public ItemData Data {
			get { return data; }
		}
	}

	/// <summary>
	/// The recipients, attachments and expiry date of an edited item; the local modifications of a
	/// distribution are what they add to it or take from it.
	/// </summary>
	public class ItemData {
		private Dictionary<int, IList<string>> addresses;
		private List<IAttachment> savedAttachments;
		private UniversalDateTime expiredDate;
		private IDistributionUtils distUtils;

		public ItemData(Dictionary<int, IList<string>> addresses, List<IAttachment> savedAttachments,
			UniversalDateTime expiredDate, IDistributionUtils distUtils) {
			this.addresses = addresses;
			this.savedAttachments = savedAttachments;
			this.expiredDate = expiredDate;
			this.distUtils = distUtils;
		}

		public UniversalDateTime ExpiredDate {
			get { return expiredDate; }
			set { expiredDate = value; }
		}

		public LocalModificationsInfo GetLocalModifications(IDistributionInfo original) {
			List<IAttachment> removedAttachments = original.Attachments.IsEmpty
				? new List<IAttachment>()
				: distUtils.GetRemovedAttachments(original, savedAttachments);
			return new LocalModificationsInfo(original, distUtils.GetAddedRecipients(addresses, original),
				distUtils.GetRemovedRecipients(addresses, original), removedAttachments, expiredDate);
		}
	}
}
