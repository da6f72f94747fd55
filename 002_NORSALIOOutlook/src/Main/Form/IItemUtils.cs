/*
 * Mail item toolkit: reads recipients, subject, expiry date and processed body; finds, deletes and
 * moves items; creates new or edit items and changes an item's type; stores typed properties and
 * attachments; resolves recipients and looks up SMTP addresses.
 */
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
using NORSALIO.Outlook.Common;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
    public interface IItemUtils
    {
        /// <summary>
        /// Same shape as IRecipientsCollector.Recipients: string lists keyed by an int.
        /// </summary>
        Dictionary<int, IList<string>> GetRecipientAddresses(_MailItem item);

        string GetSubject(_MailItem item);

        UniversalDateTime GetExpireDate(_MailItem item);

        string GetProcessedBody(_MailItem item);

        _MailItem FindItemByEntryId(string entryId);

        void DeleteItem(_MailItem item);

        void DeleteItem(string entryId);

        _MailItem CreateNORSALIOItem();

        _MailItem CreateNORSALIOEditItem(IDistributionInfo distribution);

        _MailItem ChangeTypeToNORSALIO(_MailItem item);

        void PrepareReplyItem(_MailItem reply);

        /// <summary>
        /// Same generic property access as IFTHMailItemUtil, with the caller choosing the type
        /// argument.
        /// </summary>
        PropertyType GetPropertyValue<PropertyType>(_MailItem item, string propName);

        void SetPropertyValue<PropertyType>(_MailItem item, string propName, PropertyType value);

        List<IAttachment> GetSavedAttachments(_MailItem item);

        void SaveAttachments(_MailItem item, IList<IAttachment> attachments);

        bool ResolveRecipients(_MailItem item, bool showDialog);

        string GetSmtpAddress(_MailItem item, ISafeAddressEntry addressEntry);

        _MailItem MoveToDrafts(_MailItem mailItem);

        _MailItem MoveToTHRUFolder(_MailItem mailItem);

        string GetProtectedMessage(_MailItem item);
    }
}
