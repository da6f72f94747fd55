/*
 * Records what the user changed locally on a distribution from the server: added recipient
 * addresses, removed recipients, detached attachments and a new expiration date. The flags
 * (NotEmpty, OnlyDateModified and the private ones) are all derived from these fields, and for the
 * date they compare against the current origin. ToString renders the same data as a list of lines
 * for the tooltip. Expire and Empty rebase the record on a new origin, which resets the date
 * change.
 */
using System;
using System.Collections.Generic;
using NORSALIO.WS;
using NORSALIO.Common.Distribution;
using NORSALIO.Common;
using NORSALIO.Common.StringUtils;

namespace NORSALIO.Distribution
{
    [Serializable]
    public class LocalModificationsInfo
    {
        /// <summary>
        /// The baseline for ExpirationDateChanged. It is replaced only through Expire or Empty,
        /// which build a new instance.
        /// </summary>
        private IDistributionInfo origin;
        private RecipientAddresses addedRecipients;
        private THRURecipients removedRecipients;
        private List<IAttachment> removedAttachments;
        private UniversalDateTime expiredDate;

        public LocalModificationsInfo(IDistributionInfo origin, RecipientAddresses addedRecipients, THRURecipients removedRecipients, 
            List<IAttachment> removedAttachments, UniversalDateTime expiredDate)
        {
            this.origin = origin;
            this.addedRecipients = addedRecipients;
            this.removedRecipients = removedRecipients;
            this.removedAttachments = removedAttachments;
            this.expiredDate = expiredDate;
        }        
        /// <summary>
        /// Does NOT perform a deep copy on the objects
        /// </summary>
        /// <param name="origin"></param>
        /// <returns></returns>
        public LocalModificationsInfo Expire(IDistributionInfo origin)
        {
            // The new instance shares the three collections with this one, so AddRemovedAttachment
            // on either changes both. The date is taken from the new origin, so the recorded date
            // change is dropped.
            return new LocalModificationsInfo(origin,addedRecipients,removedRecipients,removedAttachments,origin.DateExpires);
        }
        public static LocalModificationsInfo Empty(IDistributionInfo origin)
        {
            // Each call gets its own empty sets and list, and its date equals the origin's.
            return new LocalModificationsInfo(origin, RecipientAddresses.Empty, THRURecipients.Empty, new List<IAttachment>(), origin.DateExpires);
        }

        public RecipientAddresses AddedRecipients
        {
            get
            {
                return addedRecipients;
            }
        }
        public THRURecipients RemovedRecipients
        {
            get
            {
                return removedRecipients;
            }
        }

        public UniversalDateTime ExpiredDate
        {
            get { return expiredDate; }
        }
        public void AddRemovedAttachment(IAttachment attachment)
        {
            // Appends to the list that was passed in or shared, with no check for duplicates.
            removedAttachments.Add(attachment);
        }

        public List<IAttachment> RemovedFolders
        {
            get
            {
                // FindAll builds a new list on every read, so adding to the returned list does not
                // change the record.
                return removedAttachments.FindAll(Match.RemoteFolder);
            }
        }
        public List<IAttachment> RemovedFiles
        {
            get
            {
                return removedAttachments.FindAll(Match.RemoteFile);
            }
        }

        public bool OnlyDateModified
        {
            get
            {
                // True for a record whose only change is the date, for example one that was just
                // built by Expire of a distribution that had no other edits.
                return !ContentModified && ExpirationDateChanged;
            }
        }
        public bool NotEmpty
        {
            get
            {
                return ContentModified || ExpirationDateChanged;
            }
        }

        private bool ContentModified
        {
            get
            {
                return RecipientsModified || AttachmentsModified;
            }
        }
        private bool AttachmentsModified
        {
            get
            {
                return removedAttachments.Count > 0;
            }
        }
        private bool RecipientsModified
        {
            get
            {
                return RecipientsAdded || RecipientsRemoved;
            }
        }
        public bool RecipientsAdded
        {
            get
            {
                return !addedRecipients.IsEmpty;
            }
        }
        private bool RecipientsRemoved
        {
            get
            {
                return !removedRecipients.IsEmpty;
            }
        }
        public bool ExpirationDateChanged
        {
            get
            {
                // Compares the origin's current date with the recorded one, passing 60 as the
                // tolerance to Differs. A new server date therefore changes this result even if
                // the record itself is unchanged.
                return origin.DateExpires.Differs(expiredDate,60);
            }
        }

        /// <summary>
        /// The edit form's status line: empty while nothing is modified.
        /// </summary>
        public string StatusBarMessage()
        {
            return NotEmpty ? "This distribution is modified, but modifications are not saved to Thru server." : "";
        }

        /// <summary>
        /// The list of modifications (ToString); empty while nothing is modified.
        /// </summary>
        public string ToolTipMessage()
        {
            return NotEmpty ? ToString() : "";
        }

        public override string ToString()
        {
            List<string> lines = new List<string>();
            // Each StringOf call may give null for a category with nothing to list; AddNotNull
            // skips those lines.
            AddNotNull(lines, StringOf.Recipients("- Added TO recipients: ",addedRecipients.To, 77));
            AddNotNull(lines, StringOf.Recipients("- Added CC recipients: ",addedRecipients.Cc, 77));
            AddNotNull(lines, StringOf.Recipients("- Added BCC recipients: ", addedRecipients.Bcc, 77));
            AddNotNull(lines, StringOf.Recipients("- Removed TO recipients: ", removedRecipients.To, 77));
            AddNotNull(lines, StringOf.Recipients("- Removed CC recipients: ", removedRecipients.Cc, 77));
            AddNotNull(lines, StringOf.Recipients("- Removed BCC recipients: ", removedRecipients.Bcc, 77));
            AddNotNull(lines, StringOf.Attachments("- Detached folders: ", RemovedFolders, 77));
            AddNotNull(lines, StringOf.Attachments("- Detached files: ", RemovedFiles, 77));
            if (ExpirationDateChanged)
            {
                // A blank line separates the date line from the list lines, but only when there
                // are list lines. One added TO address plus a new date gives three lines: the TO
                // line, the blank line and the date line.
                if (lines.Count > 0)
                    lines.Add("");
                lines.Add(Date.Changed("Expiration timestamp changed to: ",origin.DateExpires, expiredDate));
            }
            // Lines are joined with CRLF, so a record with no changes gives an empty result.
            return Smart.Join(lines, "\r\n");
        }

        private void AddNotNull(List<string> list, string value)
        {
            if (value != null)
                list.Add(value);
        }
    }
}
