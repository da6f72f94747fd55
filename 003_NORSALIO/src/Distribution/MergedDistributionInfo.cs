/*
 * Presents a server distribution with local modifications applied, through the same
 * IDistributionInfo interface. It keeps the server version (original), the pending
 * LocalModificationsInfo and the merged result. Every change to either input goes through
 * SetServerInfo or SetLocalModifications, which rebuild merged with MergeDistribution.Info. All
 * the read-only properties then come from merged.
 */
using System;
using NORSALIO.Common;
using NORSALIO.WS;

namespace NORSALIO.Distribution
{
    [Serializable]
    public class MergedDistributionInfo : IDistributionInfo
    {
        private DistributionInfo original;
        /// <summary>
        /// Derived from original and localModifications; it is never set on its own except in the
        /// constructor.
        /// </summary>
        private DistributionInfo merged;

        private LocalModificationsInfo localModifications;

        public MergedDistributionInfo(IServerKey server, NORSALIODistributionData data) : this(new DistributionInfo(server,data)) {
        }

        /// <summary>
        /// No merge is run here: merged starts as the server info itself, and the modifications
        /// come from that info.
        /// </summary>
        public MergedDistributionInfo(DistributionInfo info)
        {
            original = info;
            merged = info;
            localModifications = info.LocalModifications;
        }

        public IDistributionInfo Original
        {
            get
            {
                return original;
            }
        }
        /// <summary>
        /// A server refresh keeps the pending local changes and applies them to the new data.
        /// </summary>
        public void SetServerInfo(DistributionInfo info)
        {
            original = info;
            merged = MergeDistribution.Info(original, localModifications);
        }
        public void Expire(UniversalDateTime expireDate)
        {
            // Builds an expired copy of the server data with the given date, keeping the current
            // attachments.
            NORSALIODistributionData data = CopyDistribution.Data(original);
            data.DateExpires = expireDate.UniversalTime;
            data.IsExpired = true;
            original = DistributionInfo.Copy(original.Server, data, original.Attachments);
            // This must run after original is replaced, because LocalModificationsInfo.Expire
            // reads its date from the origin it is given. Other pending edits are kept.
            SetLocalModifications(localModifications.Expire(original));
        }

        public void SetLocalModifications(LocalModificationsInfo value)
        {
            localModifications = value;
            merged = MergeDistribution.Info(original, localModifications);
        }
        public void DiscardModifications()
        {
            // The empty record takes its date from original, so nothing is left pending.
            SetLocalModifications(LocalModificationsInfo.Empty(original));
        }
        public LocalModificationsInfo LocalModifications
        {
            get { return localModifications; }
        }
        public bool IsModifiedLocally
        {
            get { return localModifications.NotEmpty; }
        }
        public DistributionExpirationType ExpirationType
        {
            // This and the properties below read the merged view, not the server data.
            get { return merged.ExpirationType; }
        }
        public DistributionKey Key
        {
            get { return merged.Key; }
        }
        public IServerKey Server
        {
            get { return merged.Server; }
        }
        public int Id
        {
            get { return merged.Id; }
        }
        public int UserId
        {
            get { return merged.UserId; }
        }
        public UniversalDateTime DateSent
        {
            get { return merged.DateSent; }
        }
        public UniversalDateTime DateExpires
        {
            get { return merged.DateExpires; }
        }
        public bool IsExpired
        {
            get { return merged.IsExpired; }
        }
        public string Subject
        {
            get { return merged.Subject; }
        }
        public string Message
        {
            get { return merged.Message; }
        }
        public string Password
        {
            get { return merged.Password; }
        }
        public bool Notify
        {
            get { return merged.Notify; }
        }
        public string SecureMessage
        {
            get { return merged.SecureMessage; }
        }
        public THRURecipients Recipients
        {
            get { return merged.Recipients; }
        }
        public bool Collected
        {
            get { return merged.Collected; }
        }
        public DistributionAttachments Attachments
        {
            get { return merged.Attachments; }
        }

        public override string ToString()
        {
            return merged.ToString();
        }

        public override int GetHashCode()
        {
            // Built from the same two fields that Equals compares; merged is left out because it
            // derives from them.
            return original.GetHashCode()+(29*localModifications.GetHashCode());
        }
        public override bool Equals(object obj)
        {
            if (this==obj)
                return true;
            MergedDistributionInfo other = obj as MergedDistributionInfo;
            if (other==null)
                return false;
            if (!Object.Equals(original,other.original))
                return false;
            // LocalModificationsInfo does not override Equals, so this check compares references.
            if (!Object.Equals(localModifications,other.localModifications))
                return false;
            return true;
        }
    }
}
