/*
 * Sends a queued create or update to the server, then marks the task finished and tells the
 * listener. Creation sends the whole distribution with all attachment ids, and the returned server
 * data becomes the task's Created info. An update sends only the local modifications. Each call
 * builds a fresh web service for the task's server.
 */
using System;
using NORSALIO.WS;
using NORSALIO.Distribution;
using NORSALIO.Distribution.Processing;
using System.Collections.Generic;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Utils;

namespace NORSALIO.TransferManager.Distribution.Processing
{
	public class PendingDistributionTaskVisitor : IDistributionVisitor
	{
        private IDistributionListener distributionListener;
        private IFTHWebServiceFactory serviceFactory;
		private IAttachmentValidator validator;

		public PendingDistributionTaskVisitor(IDistributionListener distributionListener,
											  IFTHWebServiceFactory serviceFactory,
											  IAttachmentValidator validator)
		{
			this.distributionListener = distributionListener;
			this.serviceFactory = serviceFactory;
			this.validator = validator;
		}

		#region IDistributionVisitor Members

		public void Visit(DistributionCreate create)
		{
			// If validation or the server call throws, Created and Status stay unchanged and the
			// listener is not told.
			NORSALIODistributionData data = CreateDistribution(create);
            create.Created = new DistributionInfo(create.Key.Server, data);
            create.Status = DistributionStatus.SuccessfullyFinished;
            distributionListener.DistributionCreated(create);
		}

		public void Visit(DistributionUpdate update)
		{
			UpdateDistribution(update);
            update.Status = DistributionStatus.SuccessfullyFinished;
			distributionListener.DistributionUpdated(update);
		}

		#endregion  

		private NORSALIODistributionData CreateDistribution(DistributionCreate create)
		{
            // Checked before any web service is created or any request is sent.
            NORSALIOAssert.NotNull(create.Info.Expire, "expiration date");

			IFTHWebService ws = GetService(create.Key.Server);
			validator.Validate(create.Info, false);

			// Remote folders come first, then local ones, all in one id list; files are gathered
			// the same way.
			List<int> folderIds = create.RemoteFolders.ConvertAll<int>(GetAtachmentId);
			folderIds.AddRange(create.LocalFolders.ConvertAll<int>(GetAtachmentId));

			List<int> fileIds = create.RemoteFiles.ConvertAll<int>(GetAtachmentId);
			fileIds.AddRange(create.LocalFiles.ConvertAll<int>(GetAtachmentId));

			return ws.CreateDistribution2(create.Info.Subject, create.Info.Message,
				ConvertPrivateMessage(create.Info.SecureMsg),
				create.Info.Password, create.Info.Expire.UniversalTime, create.Info.Notify, 
				true,
				create.Info.Recipients.To.ToArray(),
				create.Info.Recipients.Cc.ToArray(),
				create.Info.Recipients.Bcc.ToArray(),
				folderIds.ToArray(),
				fileIds.ToArray());
		}

		private static string ConvertPrivateMessage(string privateMessage)
		{
			string message = Common.StringUtils.PlainText.ToHtml(privateMessage);
			// The HTML text is encoded as UTF-16, converted to UTF-8 bytes and decoded back to a
			// .NET string before sending.
			byte[] messageBytes = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.UTF8, System.Text.Encoding.Unicode.GetBytes(message));
			return System.Text.Encoding.UTF8.GetString(messageBytes);
		}

		private void UpdateDistribution(DistributionUpdate update)
		{
            LocalModificationsInfo changes = update.Info.LocalModifications;
            NORSALIOAssert.NotNull(changes.ExpiredDate, "expiration date");

			IFTHWebService ws = GetService(update.Key.Server);
			// Only the changes are sent: removed folders, files and recipients by id, added
			// recipients split into To, Cc and Bcc, and the expiration date, which the check above
			// requires.
			ws.ModifyDistribution(update.Info.Id,
				changes.RemovedFolders.ConvertAll<int>(GetAtachmentId).ToArray(),
				changes.RemovedFiles.ConvertAll<int>(GetAtachmentId).ToArray(),
				changes.RemovedRecipients.Ids,
				changes.AddedRecipients.To.ToArray(),
				changes.AddedRecipients.Cc.ToArray(),
				changes.AddedRecipients.Bcc.ToArray(),
				changes.ExpiredDate.UniversalTime);
		}

		private static int GetAtachmentId(IAttachment attachment)
		{
			return attachment.Id;
		}

		private IFTHWebService GetService(IServerKey server)
		{
			return serviceFactory.CreateWebService(server);
		}
	}
}
