/*
 * Turns a DistributionInfo back into a NORSALIODistributionData by copying each field. Each
 * recipient list is mapped through CopyRecipient, and dates are written as their universal time.
 * DistributionInfo.Expire relies on this copy, so it can set the expiry fields on the result
 * without touching the source.
 */
using System;
using NORSALIO.WS;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common;

namespace NORSALIO.Distribution
{
    public class CopyDistribution
    {
        public static NORSALIODistributionData Data(DistributionInfo data)
        {
            // Each field of the data class must be listed here. A field added to
            // NORSALIODistributionData but not copied comes out at its default.
            return new NORSALIODistributionData
            {
                ToRecipients = Copy.Array(data.Recipients.To, CopyRecipient),
                CcRecipients = Copy.Array(data.Recipients.Cc, CopyRecipient),
                BccRecipients = Copy.Array(data.Recipients.Bcc, CopyRecipient),
                Collected = data.Collected,
                DateExpires = data.DateExpires.UniversalTime,
                DateSent = data.DateSent.UniversalTime,
                DistributionID = data.Id,
                IsExpired = data.IsExpired,
                Message = data.Message,
                SecureMessage = data.SecureMessage,
                Notify = data.Notify,
                Password = data.Password,
                Subject = data.Subject,
                UserID = data.UserId
            };
        }

        /// <summary>
        /// Creates a new recipient object field by field, so changes to a copy do not reach the
        /// recipient it came from.
        /// </summary>
        private static NORSALIORecipientData CopyRecipient(NORSALIORecipientData from)
        {
            return new NORSALIORecipientData()
                {
                    Collected = from.Collected,
                    DistributionID = from.DistributionID,
                    Email = from.Email,
                    Password = from.Password,
                    RecipientID = from.RecipientID,
                    RecipientType = from.RecipientType
                };
        }
    }
}
