/*
 * Adds NORSALIORecipientData entries of an int type to a mail item, and compares recipient strings
 * from an item with such data, returning added strings and removed data entries.
 */
using System.Collections.Generic;
using NORSALIO.WS;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main
{
    public interface IRecipientsConverter
    {
       void AddRecipients(_MailItem item, IList<NORSALIORecipientData> recipients, int type);
       List<string> GetAddedRecipients(IList<string> recipientsFromItem, IList<NORSALIORecipientData> norsalioRecipients);
       List<NORSALIORecipientData> GetRemovedRecipients(IList<string> recipientsFromItem, IList<NORSALIORecipientData> norsalioRecipients);
    }
}
