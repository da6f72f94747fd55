/*
 * Reads and writes the distribution data kept on an Outlook mail item through the injected item
 * utilities. CreateDistributionInfo gathers server, To, CC and BCC recipients, subject, processed
 * body, expiry, notify flag, password, protected message, saved attachments and associated folder
 * into one object. Status and server features live in named item properties, the features as a
 * serialized string. BindDistributionToServer replaces a default server key with the real one from
 * the connection registry. ViewSource writes the body to a temporary file and opens it in Notepad.
 */
using System.Collections.Generic;
using System.IO;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
using NORSALIO.Outlook.Common;
using NORSALIO.WS;
using NORSALIO.Outlook.MyDistrib;
using NORSALIO.WS.Features;

using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
	/// <summary>
	/// Item-level operations the inspector processors use, all keyed by the mail item passed in.
	/// </summary>
	public interface IFTHInspectorProcessorUtils
	{		
		CreateDistributionInfo CreateDistributionInfo(_MailItem item);

		IServerKey GetDistributionServer(_MailItem item);
		void SetDistributionServer(_MailItem item, IServerKey server);
		void BindDistributionToServer(_MailItem item);

		int GetDistributionStatus(_MailItem item);
		void SetDistributionStatus(_MailItem item, int status);

		void SetServerFeatures(_MailItem item, ServerFeatures features);
		ServerFeatures GetServerFeatures(_MailItem item);

		void ViewSource(_MailItem item);
	}	
	
	public class NORSALIOInspectorProcessorUtils : IFTHInspectorProcessorUtils
	{
		private IItemUtils itemUtils;
		private IFTHMailItemUtil mailItemUtil;
		private ISafeMailItemPropertyAccessor safePropertyAccessor;
		private ICPRegistry cpRegistry;

		public NORSALIOInspectorProcessorUtils(IItemUtils itemUtils, IFTHMailItemUtil mailItemUtil, ISafeMailItemPropertyAccessor safePropertyAccessor, ICPRegistry cpRegistry)
		{
			this.itemUtils = itemUtils;
			this.mailItemUtil = mailItemUtil;
			this.safePropertyAccessor = safePropertyAccessor;
			this.cpRegistry = cpRegistry;
		}

		/// <summary>
		/// Creates CreateDistributionInfo instance based on passed MailItem
		/// </summary>
		/// <param name="item">instance of MailItem</param>
		public CreateDistributionInfo CreateDistributionInfo(_MailItem item)
		{
			CreateDistributionInfo info = new CreateDistributionInfo(
				GetDistributionServer(item),
				GetRecipients(item),
				itemUtils.GetSubject(item),
				itemUtils.GetProcessedBody(item),
				itemUtils.GetExpireDate(item),
				itemUtils.GetPropertyValue<bool>(item, "notifyCollect"),
				itemUtils.GetPropertyValue<string>(item, "password"),
				itemUtils.GetProtectedMessage(item),
				itemUtils.GetSavedAttachments(item),
				itemUtils.GetPropertyValue<int>(item, "AssociatedFolder")
				);
			return info;
		}
		
		private RecipientAddresses GetRecipients(_MailItem item)
		{
			// Recipients arrive grouped by Outlook recipient type; each type missing from the map
			// becomes an empty list, so all three lists are always non-null.
			Dictionary<int, IList<string>> recipients = itemUtils.GetRecipientAddresses(item);
			return new RecipientAddresses(GetEmails(recipients, (int)OlMailRecipientType.olTo), GetEmails(recipients, (int)OlMailRecipientType.olCC), GetEmails(recipients, (int)OlMailRecipientType.olBCC));
		}

		private static List<string> GetEmails(Dictionary<int, IList<string>> recipients, int type)
		{
			if(!recipients.ContainsKey(type)) return new List<string>();
			// Copied into a new list, so later changes to it do not reach the dictionary's list.
			return new List<string>(recipients[type]);
		}

		public IServerKey GetDistributionServer(_MailItem item)
		{
			return mailItemUtil.GetDistributionServer(item);
		}

		public void SetDistributionServer(_MailItem item, IServerKey server)
		{
			mailItemUtil.SetDistributionServer(item, server);
		}
		
		/// <summary>
		/// If the distribution is bound to the default server, binds it to the actual server.
		/// </summary>
		public void BindDistributionToServer(_MailItem item)
		{
			// A server that is not default is left unchanged; a default one is swapped for the
			// registry's actual server.
			IServerKey distributionServer = mailItemUtil.GetDistributionServer(item);
			if(distributionServer.IsDefault)
			{
				mailItemUtil.SetDistributionServer(item, cpRegistry.GetActualServer(distributionServer));
			}
		}

		public int GetDistributionStatus(_MailItem item)
		{
			return mailItemUtil.GetPropertyValue<int>(item, "distributionStatus");
		}

		public void SetDistributionStatus(_MailItem item, int status)
		{
			mailItemUtil.SetPropertyValue<int>(item, "distributionStatus", status);
		}
		
		public void SetServerFeatures(_MailItem item, ServerFeatures features)
		{
			// Features are stored as a string so GetServerFeatures can rebuild them with the
			// matching Deserialize.
			itemUtils.SetPropertyValue(item, "serverFeatures", ServerFeaturesSerialier.Serialize(features));
		}
		
		public ServerFeatures GetServerFeatures(_MailItem item)
		{
			string features = itemUtils.GetPropertyValue<string>(item, "serverFeatures");			
			return ServerFeaturesSerialier.Deserialize(features);
		}
		
		public void ViewSource(_MailItem item)
		{
			// GetTempFileName creates an empty file with a unique name; the body is written over
			// it.
			string tempFilename = Path.GetTempFileName();
			StreamWriter writer = new StreamWriter(tempFilename);
			// HTML items show their HTML markup; all other formats show the plain body.
			if(item.BodyFormat == OlBodyFormat.olFormatHTML)
				writer.Write(safePropertyAccessor.GetHTMLBody(item));
			else
				writer.Write(safePropertyAccessor.GetBody(item));
			writer.Close();

			// Notepad opens the file in a separate process; the temporary file is not removed
			// here.
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(){ FileName = "notepad", Arguments = tempFilename});
		}
	}

}
