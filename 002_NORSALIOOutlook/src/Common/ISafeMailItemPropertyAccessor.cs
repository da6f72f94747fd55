/*
 * Reads mail item data through the ISafe wrappers: the received-by name, recipients, reply
 * recipients, and the body as plain text, HTML or RTF strings.
 */
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Common
{
    public interface ISafeMailItemPropertyAccessor
    {
        string GetReceivedByName(_MailItem item);

        ISafeRecipients GetRecipients(_MailItem item);
        
        ISafeRecipients GetReplyRecipients(_MailItem item);

        string GetBody(_MailItem item);

        string GetHTMLBody(_MailItem item);
        
        string GetRTFBody(_MailItem item);
    }
}
