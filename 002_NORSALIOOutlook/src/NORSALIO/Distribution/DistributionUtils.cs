/*
 * Bridges edited Outlook items and distribution info to the THRU web service, building a fresh web
 * service through the factory for each server call. GetLocalModifications compares a saved mail
 * item with the distribution info to find removed attachments and the added and removed recipients
 * in each of the To, Cc and Bcc slots. The other methods expire or delete distributions on the
 * server and resolve attachment paths.
 */
using System;
using System.Collections.Generic;

using log4net;

using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Exceptions;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Main;
using System.Web.Services.Protocols;
using NORSALIO.Outlook.Main.Form;
using System.Diagnostics;

namespace NORSALIO.Distribution
{
    using Outlook = Microsoft.Office.Interop.Outlook;

	public class DistributionUtils : IDistributionUtils
	{
		private IFTHWebServiceFactory factory;
		private IRecipientsConverter converter;
        private IItemUtils itemUtils;
        private ICPRegistry cpRegistry;

		public DistributionUtils(IFTHWebServiceFactory factory, IRecipientsConverter converter, IItemUtils itemUtils, ICPRegistry cpRegistry)
		{
			this.factory = factory;
            this.itemUtils = itemUtils;
			this.converter = converter;
            this.cpRegistry = cpRegistry;
		}

		private IFTHWebService GetWS(IServerKey server)
		{
			return factory.CreateWebService(server);
		}

        /// <summary>
        /// Keeps the date and moves the time to 23:59:00, dropping any seconds and milliseconds;
        /// for example, 08:15:42 becomes 23:59:00 on the same day. The result's Kind is Unspecified
        /// whatever the input's was.
        /// </summary>
        public static DateTime CorrectDateTime(DateTime dt)
        {
            return new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 0);
        }

        public UniversalDateTime ExpireDistributionsNow(List<IDistributionInfo> distributions)
        {
            IServerKey server = null;
            // The server is taken from the first entry, and in debug builds only, every later
            // entry is asserted to share it, since one call expires all ids on that server. An
            // empty list leaves server null when the web service is requested.
            List<int> ids = distributions.ConvertAll(info =>
                {
                    if (server == null)
                    {
                        server = info.Server;
                    }
                    Debug.Assert(info.Server.Equals(server));
                    return info.Id;
                });

            DateTime deleteTime = GetWS(server).ExpireDistributionsNow(ids.ToArray());
            return new UniversalDateTime(deleteTime, false);
        }

        /// <summary>
        /// Returns null rather than an empty list when the item has no recipients of that type, and
        /// the converter receives that null.
        /// </summary>
        private IList<string> GetAddresses(Dictionary<int, IList<string>> addresses, int type)
        {
            Debug.Assert(addresses != null);
            if (addresses.ContainsKey(type))
                return addresses[type];
            else return null;
        }

        public LocalModificationsInfo GetLocalModifications(IDistributionInfo info, Outlook._MailItem item)
        {
            // A null item yields null. The item is saved before its expiry, recipient addresses
            // and saved attachments are read.
            if (item == null) return null;
            item.Save();
            UniversalDateTime expire = new UniversalDateTime(item.ExpiryTime, true);
            Dictionary<int, IList<string>> addresses = itemUtils.GetRecipientAddresses(item);
            THRURecipients removed = GetRemovedRecipients(addresses, info);
            RecipientAddresses added = GetAddedRecipients(addresses, info);
            List<IAttachment> removedAttachments = new List<IAttachment>();
            // Saved attachments are read only when the distribution has attachments; otherwise the
            // removed list stays empty.
            if (!info.Attachments.IsEmpty)
            {
                IList<IAttachment> savedAttachments = itemUtils.GetSavedAttachments(item);
                removedAttachments = GetRemovedAttachments(info, savedAttachments);
            }

            return new LocalModificationsInfo(info, added, removed, removedAttachments, expire);
        }

        public List<IAttachment> GetRemovedAttachments(IDistributionInfo info, IList<IAttachment> savedAttachments)
        {
            List<IAttachment> removed = new List<IAttachment>();
            foreach (IAttachment attachment in info.Attachments)
            {
                // Membership uses Contains on the saved list, so the result depends on how the
                // attachment type defines equality.
                if (!savedAttachments.Contains(attachment))
                {
                    removed.Add(attachment);
                }
            }

            return removed;
        }

        public RecipientAddresses GetAddedRecipients(Dictionary<int, IList<string>> addresses, IDistributionInfo info)
        {
            // Each recipient slot is compared separately, with the Outlook recipient type's enum
            // value as the dictionary key.
            List<string> to = converter.GetAddedRecipients(GetAddresses(addresses, (int) Outlook.OlMailRecipientType.olTo), info.Recipients.To);
            List<string> cc = converter.GetAddedRecipients(GetAddresses(addresses, (int) Outlook.OlMailRecipientType.olCC), info.Recipients.Cc);
            List<string> bcc = converter.GetAddedRecipients(GetAddresses(addresses, (int) Outlook.OlMailRecipientType.olBCC), info.Recipients.Bcc);
            return new RecipientAddresses(to, cc, bcc);
        }

		public THRURecipients GetRemovedRecipients(Dictionary<int, IList<string>> addresses, IDistributionInfo info)
		{
            List<NORSALIORecipientData> to =
                converter.GetRemovedRecipients(GetAddresses(addresses, (int) Outlook.OlMailRecipientType.olTo),
                                                    info.Recipients.To);
            List<NORSALIORecipientData> cc =
                converter.GetRemovedRecipients(GetAddresses(addresses, (int) Outlook.OlMailRecipientType.olCC),
                                                    info.Recipients.Cc);
            List<NORSALIORecipientData> bcc =
                converter.GetRemovedRecipients(GetAddresses(addresses, (int) Outlook.OlMailRecipientType.olBCC),
                                                    info.Recipients.Bcc);
			return new THRURecipients (to, cc, bcc);
		}

        public void DeleteDistribution(IDistributionInfo info)
        {
            try
            {
                GetWS(info.Server).DeleteDistribution(info.Id);
            }
            catch (SoapException e)
            {
                // A distribution that no longer exists on the server counts as deleted; any other
                // SOAP fault is rethrown as a ServerError.
                ServerError error = ServerError.FromSoap(e);
                if (!error.DistributionNotExist)
                {
                    throw error;
                }
            }
        }

        public string GetAttachmentPath(IServerKey server, IAttachment attachment)
        {
            IServerKey currentServer = server;
            // A default server key is first resolved to the actual server through the registry.
            if (server.IsDefault)
                currentServer = cpRegistry.GetActualServer(server);

            // Any type other than File is treated as a folder.
            if (attachment.Type == FileFolderType.File)
                return GetFilePath(currentServer, attachment.Id);
            else
                return GetFolderPath(currentServer, attachment.Id);
        }

        private string GetFilePath(IServerKey server, int fileId)
        {
            NORSALIOFileData fileData = GetWS(server).GetFile(fileId);
            // A deleted file throws with false and a deleted folder with true, before the path is
            // requested in a second web service call.
            if (fileData.IsDeleted)
                throw new FileFolderDeletedException(false);
            return GetWS(server).GetFilePath(fileId);
        }

        private string GetFolderPath(IServerKey server, int folderId)
        {
            NORSALIOFolderData folderData = GetWS(server).GetFolder(folderId);
            if (folderData.IsDeleted)
                throw new FileFolderDeletedException(true);
            return GetWS(server).GetFolderPath(folderId);
        }
    }
}
