/*
 * Represents a session reporting a different server from the one a key or distribution was bound
 * to, and carries the old and new server URLs for building user-facing text.
 * SsoServerKey.CheckServerChanged throws it, and SessionPolicy fails the login with it before
 * rethrowing. Three message builders fill fixed templates. Two of them pass the attachments and
 * both URLs to FileFolderMessage.Format, and the third formats the two URLs alone. The
 * serialization constructor and GetObjectData must use the same keys so the URLs survive a round
 * trip.
 */
using NORSALIO.WS.Login;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NORSALIO.Common.Distribution;
using NORSALIO.Browser.Utils;

namespace NORSALIO.WS
{
    [Serializable]
    public class ServerChangedException : Exception
    {
        public const string MESSAGE_FOR_DISTRIBUTION = "Distribution contains {0} from THRU server at:\n{1}\nNow you are working with THRU server at:\n{2}\n\nProbably somebody has reconfigured THRU Ticket authentication server.\n\nPlease attach files or folders from the new server or\ncontact your administrator for more information.";
        public const string ATTACHMENT_FROM_ANOTHER_SERVER = "Full path cannot be retrieved from the THRU server.\n\nDistribution contains {0} from THRU server at:\n{1}\nNow you are working with THRU server at:\n{2}\n\nProbably somebody has reconfigured THRU Ticket authentication server.\n\nPlease attach files or folders from the new server or\ncontact your administrator for more information.";

        /// <summary>
        /// Has only two placeholders, so DistributionUpdateInterrupted fills it through
        /// String.Format with oldUrl as {0} and newUrl as {1}.
        /// </summary>
        public const string DISTRIBUTION_UPDATE_INTERRUPTED = "Distribution was sent through THRU server at:\n{0}\nNow you are working with THRU server at:\n{1}\n\nProbably somebody has reconfigured THRU Ticket authentication server.\n\nThe distribution cannot be updated. Please contact your administrator for more information.";

        private string oldUrl;
        private string newUrl;

        public ServerChangedException(string oldUrl, string newUrl)
            : base()
        {
            this.oldUrl = oldUrl;
            this.newUrl = newUrl;
        }

        /// <summary>
        /// Reads back the keys written by GetObjectData. If a key is renamed on one side only,
        /// GetValue throws during deserialization.
        /// </summary>
        public ServerChangedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            oldUrl = (string)info.GetValue("oldurl", typeof(string));
            newUrl = (string)info.GetValue("newurl", typeof(string));
        }

        /// <summary>
        /// Writes the base exception data first, then the two URLs under the keys the serialization
        /// constructor reads.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("oldurl", oldUrl);
            info.AddValue("newurl", newUrl);
        }

        public string DistributionPostingInterrupted(IList<IAttachment> attachments)
        {
            return FileFolderMessage.Format(MESSAGE_FOR_DISTRIBUTION, attachments, oldUrl, newUrl);
        }

        public string DistributionUpdateInterrupted()
        {
            return String.Format(DISTRIBUTION_UPDATE_INTERRUPTED, oldUrl, newUrl);
        }

        public string AttachmentFromAnotherServer(IList<IAttachment> attachments)
        {
            return FileFolderMessage.Format(ATTACHMENT_FROM_ANOTHER_SERVER, attachments, oldUrl, newUrl);
        }
    }
}
