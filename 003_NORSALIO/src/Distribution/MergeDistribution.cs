/*
 * Builds the distribution the user sees by applying a LocalModificationsInfo to a server
 * DistributionInfo. Info copies the server data, then replaces the recipient arrays, the expiry
 * date, the attachment list and the expiration type with merged values. Each of these is computed
 * by its own helper from the source and the modifications. The inputs are read but never written.
 */
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Distribution;
using NORSALIO.WS;
using NORSALIO.Common.Exceptions;

namespace NORSALIO.Distribution
{
    /// <summary>
    /// Merges server information with the client modifications.
    /// This operation is fast
    /// </summary>
    internal class MergeDistribution
    {
        /// <summary>
        /// Performs a merge between a distribution information that came from the server and a set of changes
        /// that are made locally
        /// </summary>
        /// <returns>The result of merging the two objects, expressed as a DistributionInfo</returns>
        public static DistributionInfo Info(DistributionInfo source, LocalModificationsInfo modifications)
        {
            // Fields that are not replaced below keep the source's values.
            NORSALIODistributionData data = CopyDistribution.Data(source);
            data.ToRecipients = MergeRecipients(source.Recipients.To, modifications.AddedRecipients.To, modifications.RemovedRecipients.To);
            data.CcRecipients = MergeRecipients(source.Recipients.Cc, modifications.AddedRecipients.Cc, modifications.RemovedRecipients.Cc);
            data.BccRecipients = MergeRecipients(source.Recipients.Bcc, modifications.AddedRecipients.Bcc, modifications.RemovedRecipients.Bcc);
            // The date comes from the modifications, whether or not it differs from the server's
            // date.
            data.DateExpires = modifications.ExpiredDate.UniversalTime;
            IList<IAttachment> attachments = MergeAttachments(source.Attachments.AsList, modifications);
            DistributionExpirationType expirationType = MergeExpirationDate(source, modifications);

            return DistributionInfo.FromMerge(source.Server, data,
                new DistributionAttachments(attachments, source.Attachments.Loaded), expirationType);
        }

        private static DistributionExpirationType MergeExpirationDate(DistributionInfo source, LocalModificationsInfo modification)
        {
            UniversalDateTime sourceDate = source.DateExpires;
            DistributionExpirationType expirationType;
            // The same 60 tolerance as LocalModificationsInfo.ExpirationDateChanged. A changed
            // past date gives EXPIRED_THROUGH_SERVER if the server already expired the
            // distribution, and EXPIRED_THROUGH_CLIENT if it did not. A changed future date gives
            // NOT_EXPIRED even for a server-expired source. An unchanged date keeps the server's
            // state.
            bool dateChanged = ExpirationDateChanged(modification.ExpiredDate,sourceDate);
            bool newDateIsInThePast = modification.ExpiredDate.Before(UniversalDateTime.Now);
            if (dateChanged)
            {
                if (newDateIsInThePast)
                {
                    expirationType = (source.IsExpired ? DistributionExpirationType.EXPIRED_THROUGH_SERVER : DistributionExpirationType.EXPIRED_THROUGH_CLIENT);
                } else
                {
                    expirationType=DistributionExpirationType.NOT_EXPIRED;
                }
            }  else
            {
                expirationType = (source.IsExpired ? DistributionExpirationType.EXPIRED_THROUGH_SERVER : DistributionExpirationType.NOT_EXPIRED);
            }
            return expirationType;
        }
        private static bool ExpirationDateChanged(UniversalDateTime date1, UniversalDateTime date2)
        {
            return date1.Differs(date2, 60);
        }

        private static NORSALIORecipientData[] MergeRecipients(List<NORSALIORecipientData> recipients, IList<string> added, IList<NORSALIORecipientData> removed)
        {
            // With nothing added or removed, the result is just a copy of the source recipients as
            // an array.
            if (Is.NullOrEmptyList(added) && Is.NullOrEmptyList(removed))
                return recipients.ToArray();
            List<NORSALIORecipientData> result = new List<NORSALIORecipientData>(recipients.Count);
            List<string> clone = new List<string>(added);
            // Source order is kept, minus the removed recipients, and added addresses that are not
            // yet present follow. Source [a, b], added [b, c] and removed [a] give [b, c]: a is
            // dropped, b is kept and taken off the added list, and c is appended.
            foreach (NORSALIORecipientData recipient in recipients)
            {
                if (!ContainsEmail(removed, recipient.Email))
                    result.Add(recipient);
                // The added-address check is an exact string match, while the removal check in
                // ContainsEmail ignores case.
                if (clone.Contains(recipient.Email))
                    clone.Remove(recipient.Email);
            }
            foreach (string email in clone)
            {
                // A new recipient carries only its Email; its other fields keep their defaults.
                NORSALIORecipientData newRecipient = new NORSALIORecipientData();
                newRecipient.Email = email;
                result.Add(newRecipient);
            }
            return result.ToArray();
        }
        private static bool ContainsEmail(IList<NORSALIORecipientData> recipients, string email)
        {
            foreach (NORSALIORecipientData data in recipients)
            {
                if (data.Email.ToLower().Equals(email.ToLower()))
                    return true;
            }
            return false;
        }
        private static IList<IAttachment> MergeAttachments(IList<IAttachment> attachments, LocalModificationsInfo modifications)
        {
            // A null or empty source list is returned as it is.
            if (Is.NullOrEmptyList(attachments))
                return attachments;
            List<IAttachment> removedFiles = modifications.RemovedFiles;
            List<IAttachment> removedFolders = modifications.RemovedFolders;
            if (Is.NullOrEmptyList(removedFiles) && Is.NullOrEmptyList(removedFolders))
                return attachments;
            List<IAttachment> clone = new List<IAttachment>(attachments);
            // Removal relies on the attachments' Equals, so a detached item must be equal to its
            // entry in the source list.
            clone.RemoveAll(delegate(IAttachment attachment){ return removedFiles.Contains(attachment);});
            clone.RemoveAll(delegate(IAttachment attachment){ return removedFolders.Contains(attachment);});
            return clone;
        }
    }
}
