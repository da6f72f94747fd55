/*
 * Collects recipient problems as a visitor. For each visited address entry it resolves the SMTP
 * address, notes whether a To recipient was seen, and records unresolved or overlong addresses.
 * Bare recipients are checked only for their resolved flag. DistributionValidator reads the lists
 * and the flag afterwards.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common.Distribution;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.Main.Form;

namespace NORSALIO.Distribution
{
    public class RecipientValidator : IRecipientValidator, IRecipientsVisitor
    {
        List<string> tooLongEmails = new List<string>();
        List<string> notResolvedRecipients = new List<string>();
        IItemUtils utils;
        _MailItem item;
        bool toRecipientsFound = false ;

        public RecipientValidator(_MailItem item, IItemUtils utils)
        {
            this.utils = utils;
            this.item = item;
        }

        public List<string> TooLongEmails
        {
            get { return tooLongEmails; }
        }

        public bool ToRecipientsFound
        {
            get { return toRecipientsFound; }
        }

        public List<string> NotResolvedRecipients
        {
            get { return notResolvedRecipients; }
        }

        public void VisitAddressEntry(ISafeRecipient recipient, ISafeAddressEntry entry)
        {
            String smtpAddress = utils.GetSmtpAddress(item, entry);

            // Any To recipient sets the flag, even one whose address does not resolve.
            if (recipient.Type.Equals((int)OlMailRecipientType.olTo))
                toRecipientsFound = true;

            if (smtpAddress == null)
            {
                notResolvedRecipients.Add(NotResolvedMsg(recipient, entry));
            }

            // Addresses longer than DistributionConsts.MAX_RECIPIENT_ADDRESS_LENGTH are listed by
            // SMTP address, while unresolved ones are listed by display name.
            if (smtpAddress != null && smtpAddress.Length > DistributionConsts.MAX_RECIPIENT_ADDRESS_LENGTH)
            {
                tooLongEmails.Add(smtpAddress);
            }
        }

        private String NotResolvedMsg(ISafeRecipient recipient, ISafeAddressEntry entry)
        {
            NameSpace session = item.Session;
            // The session COM object is released when the block ends.
            using(NORSALIO.Platform.Com.Object(session))
            {
                // Only Exchange entries in an offline session get the offline note; all other
                // names are just quoted.
                if (entry.IsExchangeEntry && session.Offline)
                {
                    return String.Format(@"""{0}"" (this recipient cannot be resolved while Outlook is in offline mode)", recipient.Name);
                }

                return String.Format(@"""{0}""", recipient.Name);
            }
        }

        public void VisitRecipient(ISafeRecipient recipient)
        {
            if(recipient == null) 
                return;

            if (!recipient.Resolved)
            {
                // Here the name is added without the quotes that NotResolvedMsg adds.
                notResolvedRecipients.Add(recipient.Name);
            }
        }
    }
}
