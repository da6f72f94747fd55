/*
 * Maps Outlook object-model items to Redemption RDO objects: a mail item to its RDO mail or
 * recipients, an entry id to a recipient or address entry, and a folder id to a folder.
 */
using System;
using Microsoft.Office.Interop.Outlook;
using Redemption;

namespace NORSALIO.Outlook.Common
{
    public interface IRdoObjectsAccessor
    {
        RDORecipient GetRdoRecipient(_MailItem item, String entryId);
        RDORecipients GetRdoRecipients(_MailItem item);

        RDOMail GetRdoItem(_MailItem item);
        RDOAddressEntry GetRdoAddressEntry(_MailItem item, string entryId);
        RDOFolder GetRdoFolder(NameSpace session, string folderId);
    }
}
