/*
 * A view of a distribution already created on a server, wrapping its NORSALIODistributionData. The
 * key comes from the server, user id and distribution id, and the recipients are built once from
 * the three recipient arrays. Expire returns a new instance made through CopyDistribution, leaving
 * this one unchanged. Equality and hashing use only the distribution id and the server.
 */
using System;
using NORSALIO.WS;
using NORSALIO.Common;
using NORSALIO.Common.StringUtils;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Platform;

namespace NORSALIO.Distribution
{
    [Serializable]
    public class DistributionInfo : IDistributionInfo
    {
        private readonly IServerKey server;
        private readonly NORSALIODistributionData data;
        private readonly DistributionAttachments attachments;
        private readonly THRURecipients recipients;
        /// <summary>
        /// Not readonly, so that FromMerge's object initializer can overwrite it after
        /// construction.
        /// </summary>
        private DistributionExpirationType expirationType;
        private readonly DistributionKey key;

        private DistributionInfo(IServerKey server, NORSALIODistributionData data, DistributionAttachments attachments)
        {
            this.server = server;
            this.data = data;
            this.attachments = attachments;
            this.key = DistributionKey.ForCreatedDistr(
                server, data.UserID, data.DistributionID);
            this.recipients = new THRURecipients(data.ToRecipients, data.CcRecipients, data.BccRecipients);
            // IsExpired true gives the enum value 1 and false gives 0, so this depends on the
            // numbering of DistributionExpirationType.
            expirationType = (DistributionExpirationType)(data.IsExpired ? 1 : 0);
        }

        /// <summary>
        /// Attachments start unloaded, so Attachments.IsEmpty stays true until they are filled in.
        /// </summary>
        public DistributionInfo(IServerKey server, NORSALIODistributionData data) : 
            this(server, data, DistributionAttachments.Empty())
        {
        }

        public static DistributionInfo Copy(IServerKey server, NORSALIODistributionData data, DistributionAttachments attachments)
        {
            return new DistributionInfo(server, data, attachments);
        }

        public static DistributionInfo FromMerge(IServerKey server, NORSALIODistributionData data, DistributionAttachments attachments, DistributionExpirationType expirationType)
        {
            // The initializer runs after the constructor, so the given type replaces the one
            // derived from IsExpired.
            return new DistributionInfo(server, data, attachments){expirationType = expirationType};
        }

        public NORSALIODistributionData Data
        {
            get { return data; }
        }

        /// <summary>
        /// A copy of this distribution marked expired at the given date.
        /// </summary>
        public DistributionInfo Expire(UniversalDateTime expireDate)
        {
            // Works on a copy so this instance's data stays as it was. The attachments object is
            // shared with the result, and the result's expiration type becomes 1 because IsExpired
            // is set.
            NORSALIODistributionData expired = CopyDistribution.Data(this);
            expired.DateExpires = expireDate.UniversalTime;
            expired.IsExpired = true;
            return Copy(server, expired, attachments);
        }

        public IServerKey Server
        {
            get { return server; }
        }

        public DistributionKey Key
        {
            get { return key; }
        }

        public int Id
        {
            get { return data.DistributionID; }
        }
        
        public int UserId
        {
            get { return data.UserID; }
        }

        public UniversalDateTime DateSent
        {
            // A new wrapper is built from the stored date on every read.
            get { return new UniversalDateTime(data.DateSent, false); }
        }

        public UniversalDateTime DateExpires
        {
            get { return new UniversalDateTime(data.DateExpires, false); }
        }

        public string Subject
        {
            get { return data.Subject; }
        }

        public string Message
        {
            get { return data.Message; }
        }

        public string Password
        {
            get { return data.Password; }
        }

        public bool Notify
        {
            get { return data.Notify; }
        }

        public string SecureMessage
        {
            // The stored HTML is converted to plain text on every read; Data still holds the HTML
            // form.
            get { return PlainText.FromHtml(data.SecureMessage); }
        }

        public THRURecipients Recipients
        {
            get { return recipients; }
        }

        public bool Collected
        {
            get { return data.Collected; }
        }

        public DistributionAttachments Attachments
        {
            get { return attachments; }
        }

        public LocalModificationsInfo LocalModifications
        {
            // A created distribution never carries local changes, which matches IsModifiedLocally
            // and DiscardModifications below.
            get { return LocalModificationsInfo.Empty(this); }
        }

        public bool IsExpired
        {
            get { return data.IsExpired; }
        }

        public bool IsModifiedLocally
        {
            get { return false; }
        }

        public void DiscardModifications()
        {
            //nothing
        }

        public DistributionExpirationType ExpirationType
        {
            get { return expirationType; }
        }

        public override String ToString()
        {
            return Smart.Join(New.List<string>(new string[]
                               {
                                   "\"" + Subject + "\"", "from " + server, Recipients.ToString()
                               }),
                               "\n");
        }

        public override bool Equals(object obj)
        {
            DistributionInfo other = obj as DistributionInfo;
            if (other == null) return false;
            // UserId is ignored here even though Key includes it, so two instances with the same
            // id and server are equal whatever their user.
            return other.Id.Equals(Id) && other.Server.Equals(Server);
        }

        public override int GetHashCode()
        {
            // For example, a server hash of 5 and distribution id 42 give 5 * 1024 + 42 = 5162.
            // Large hashes wrap around in unchecked arithmetic.
            int hashCode = server.GetHashCode() * 1024;
            hashCode += (data != null) ? data.DistributionID : base.GetHashCode();
            return hashCode;
        }
    }
}
