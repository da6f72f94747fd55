/*
 * Builds tooltip text for transfer notifications from a transfer type, a TransferRemaining size
 * and time pair, or a distribution count and subject; FormatRemaining supplies the shared "size /
 * time" part.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.StringUtils;
using NORSALIO.TransferManager.Transfers.Common;

namespace NORSALIO.TransferManager.Transfers
{
    public class NotifierHelper
    {
        public static string GetRemainingTooltip(string transferType, TransferRemaining remaining)
        {
            // With a null remaining and type "Upload" this gives "Upload: Idle"; otherwise it
            // gives "Total upload remaining: " followed by FormatRemaining.
            return string.Format("{0}: {1}",
                remaining == null ? transferType : string.Format("Total {0} remaining", transferType.ToLower()),
                remaining == null ? "Idle" : FormatRemaining(remaining));
        }

        public static string FormatRemaining(TransferRemaining remaining)
        {
            return string.Format("{0} / {1}", SizeUtils.GetSizeWithUnits(remaining.Size), TimeUtils.FormatTime(remaining.Time));
        }

        public static string GetPendingDistroTooltip(int count)
        {
            // A count of zero or one yields null, so no pending line is produced.
            if (count <= 1) return null;
            
            return string.Format("Pending distributions: {0}\n\n", count);
        }

        public static string GetSendingDistroTooltip(string subject, TransferRemaining remaining)
        {
            // If either value is missing the result is an empty string; otherwise the subject is
            // shortened with Cut.WithDots at 16.
            if (subject == null || remaining == null)
                return string.Empty;
            return string.Format("Sending distribution: \"{0}\"\nRemaining: {1}\n",
                Cut.WithDots(subject, 16), FormatRemaining(remaining));
        }
    }
}
