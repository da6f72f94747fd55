/*
 * Holds what was entered for a distribution that has not been sent yet, and is wrapped by
 * DistributionCreate. Its key starts as a new-distribution key built from the server and an empty
 * item id. The key is rebuilt from the server and the new value whenever EntryId is assigned.
 * Anything that stored, hashed or matched the earlier Key no longer matches after that assignment.
 */
using System;
using NORSALIO.WS;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common;
using System.Collections.Generic;

namespace NORSALIO.Distribution
{
    [Serializable]
    public class CreateDistributionInfo
    {
        private readonly IServerKey server;
        private readonly RecipientAddresses recipients;
        private readonly string subject;
        private readonly string message;
        private readonly string password;
        private readonly UniversalDateTime expire;
        private readonly bool notify;
        private readonly string secureMsg;
        private readonly List<IAttachment> attachments;
        /// <summary>
        /// Not readonly because the EntryId setter replaces it. DistributionCreate.Key reads it
        /// straight through.
        /// </summary>
        private DistributionKey key;
        private string entryId;
        private int associatedFolderId;

        public CreateDistributionInfo(IServerKey server, RecipientAddresses recipients, string subject, string message, UniversalDateTime expire,
            bool notify, string password, string secureMsg, List<IAttachment> attachments, int associatedFolderId)
        {
            this.server = server;
            this.recipients = recipients;
            this.subject = subject;
            this.message = message;
            this.expire = expire;
            this.notify = notify;
            this.password = password;
            this.secureMsg = secureMsg;
            this.attachments = attachments;
            this.associatedFolderId = associatedFolderId;
            // Until EntryId is set, every instance for the same server has an equal key, because
            // the item id is the same empty string.
            this.key = DistributionKey.ForNewDistr(server, "");
        }

        public IServerKey Server
        {
            get { return server; }
        }

        public DistributionKey Key
        {
            get { return key; }
        }

        public RecipientAddresses Recipients
        {
            get { return recipients; }
        }

        public string Subject
        {
            get { return subject; }
        }

        public string Message
        {
            get { return message; }
        }

        public UniversalDateTime Expire
        {
            get { return expire; }
        }

        public bool Notify
        {
            get { return notify; }
        }

        public string Password
        {
            get { return password; }
        }

        public string SecureMsg
        {
            get { return secureMsg; }
        }

        public List<IAttachment> Attachments
        {
            get { return attachments; }
        }

        public string EntryId
        {
            get { return entryId; }
            // Set this before the distribution is put in a hashed collection or looked up by key
            // in the queue, since Key, and with it Equals and GetHashCode, change here.
            set
            {
                entryId = value;
                key = DistributionKey.ForNewDistr(server, entryId);
            }
        }

        public int AssociatedFolderId
        {
            get { return associatedFolderId; }
        }

        /// <summary>
        /// Null or "" becomes "Untitled"; any other subject is returned unchanged.
        /// </summary>
        public string NotEmptySubject
        {
            get { return Is.NullOrEmpty(Subject) ? "Untitled" : Subject; }
        }

        public override String ToString()
        {
            return string.Format("Distribution, subject={0}, entryid={1}, key=[{2}]", 
                Subject, EntryId, key.ToString());
        }
    }
}
