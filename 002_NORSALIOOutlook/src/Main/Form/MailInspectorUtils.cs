/*
 * Decides whether the plugin toolbar is shown for a mail item: sent items always get it, other
 * items only when their receipt data is complete.
 */
using System;
using NORSALIO.Outlook.Common;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
	public class MailInspectorUtils: IMailInspectorUtils
	{
		private ISafeMailItemPropertyAccessor itemPropertyAccessor;
		
		public MailInspectorUtils(ISafeMailItemPropertyAccessor itemPropertyAccessor)
		{
			this.itemPropertyAccessor= itemPropertyAccessor;
		}

		public bool ShouldShowNORSALIOToolbar(_MailItem mailItem)
		{
			if(mailItem.Sent)
				return true;
					
			DateTime receivedTime= mailItem.ReceivedTime;
			string receivedByEntryId= mailItem.ReceivedByEntryID;
			string receivedByName= itemPropertyAccessor.GetReceivedByName(mailItem);
			
			// False if the received time equals the empty-date constant, or if the receiver entry
			// ID or the receiver name read through the accessor is null.
			return !(receivedTime.Equals(OutlookConsts.EMPTY_DATE)
			           || receivedByEntryId == null || receivedByName == null);
		}
	}
}
