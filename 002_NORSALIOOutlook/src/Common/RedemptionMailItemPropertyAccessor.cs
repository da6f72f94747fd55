/*
 * Reads mail item properties through Redemption's SafeMailItem rather than the Outlook object
 * model, and wraps recipient collections in RedemptionRecipients. Because the SafeMailItem is
 * shared, calls are not independent. After GetRecipients or GetReplyRecipients, the item stays
 * attached until a later getter sets Item again.
 */
using Microsoft.Office.Interop.Outlook;
using Redemption;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Common
{
    /// <summary>
    /// One shared SafeMailItem is reused; each getter attaches the item, reads a value and detaches
    /// it, except the recipients getters.
    /// </summary>
    public class RedemptionMailItemPropertyAccessor : ISafeMailItemPropertyAccessor, System.IDisposable
    {
        /// <summary>
        /// Created along with the accessor, so constructing one throws if the Redemption class
        /// cannot be activated; RedemptionCompatibilityChecker relies on this.
        /// </summary>
        private SafeMailItem safeItem = (SafeMailItem)RedemptionUtils.GetObject("ThruSafeMailItem");

        public string GetReceivedByName(_MailItem item)
        {
            safeItem.Item = item;
            string val = safeItem.ReceivedByName;
            safeItem.Item = null;
            return val;
        }

        public ISafeRecipients GetRecipients(_MailItem item)
        {
            safeItem.Item = item;
            // Item is not reset here, unlike the single-value getters.
            var recipients = new RedemptionRecipients(safeItem.Recipients);
            return recipients;
        }

        public ISafeRecipients GetReplyRecipients(_MailItem item)
        {
            // Left attached, as in GetRecipients, since the recipients read through safeItem.
            safeItem.Item = item;
            var recipients = new RedemptionRecipients(safeItem.ReplyRecipients);
            return recipients;
        }

        public string GetBody(_MailItem item)
        {
            safeItem.Item = item;
            string val = safeItem.Body;
            safeItem.Item = null;
            return val;
        }

        public string GetHTMLBody(_MailItem item)
        {
            safeItem.Item = item;
            string val = safeItem.HTMLBody;
            safeItem.Item = null;
            return val;
        }

        public string GetRTFBody(_MailItem item)
        {
            safeItem.Item = item;
            string val = safeItem.RTFBody;
            safeItem.Item = null;
            return val;
        }

        public void Dispose()
        {
            // Once disposed, safeItem is null, so any further getter call throws.
            Com.Object(safeItem).Dispose();
            safeItem = null;
        }
    }
}
