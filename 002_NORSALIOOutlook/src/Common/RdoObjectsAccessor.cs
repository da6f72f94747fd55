/*
 * Maps Outlook mail items and sessions onto Redemption RDO objects. It attaches an RDOSession to
 * the Outlook session's MAPIOBJECT and looks up messages, folders, recipients and address entries
 * by entry ID. GetRdoSession is the shared first step, and GetRdoItem feeds the recipient lookups.
 * The item-based methods return null for items with unsaved changes and turn lookup failures into
 * null. GetRdoFolder lets failures reach the caller.
 */
using log4net;
using Microsoft.Office.Interop.Outlook;
using System;
using System.Reflection;
using NORSALIO.Common;
using Redemption;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Common
{
    public class RdoObjectsAccessor : IRdoObjectsAccessor
    {
        public RDORecipient GetRdoRecipient(_MailItem item, string entryId)
        {
            System.Diagnostics.Debug.Assert(!ReferenceEquals(item, null) && !ReferenceEquals(entryId, null));
            // The RDO message is reopened from the store by entry ID, so changes not yet saved
            // would not be seen. Such items yield null instead.
            if (!item.Saved)
                return null;

            try
            {
                RDOMail rdoItem = GetRdoItem(item);
                using (Com.Object(rdoItem))
                {
                    RDORecipients recipients = rdoItem.Recipients;
                    using (Com.Object(recipients))
                        foreach (RDORecipient rdoRecipient in recipients)
                        {
                            // Entry IDs are compared as exact strings, and the first match is
                            // returned to the caller.
                            if (rdoRecipient.EntryID == entryId)
                                return rdoRecipient;
                            // Recipients that do not match are disposed as the loop moves on; only
                            // the matched one leaves this method.
                            Com.Object(rdoRecipient).Dispose();
                        }
                }
            }
            catch (System.Exception)
            {
            }

            // Reached when no recipient matches or when any step threw.
            return null;
        }

        public static RDOSession GetRdoSession(_MailItem item)
        {
            return GetRdoSession(item.Session);
        }

        public static RDOSession GetRdoSession(NameSpace session)
        {
            System.Diagnostics.Debug.Assert(!ReferenceEquals(session, null));

            // Each call creates a new Redemption session object through RedemptionUtils. Assigning
            // the Outlook session's MAPIOBJECT makes it work on the same MAPI logon as Outlook.
            RDOSession rdoSession = (RDOSession)RedemptionUtils.GetObject("ThruRDOSession");
            rdoSession.MAPIOBJECT = session.MAPIOBJECT;
            return rdoSession;
        }

        public RDOFolder GetRdoFolder(NameSpace session, string folderId)
        {
            System.Diagnostics.Debug.Assert(!ReferenceEquals(session, null));

            RDOSession rdoSession = GetRdoSession(session);
            // This method has no catch, so a bad folderId throws to the caller.
            return rdoSession.GetFolderFromID(folderId, Missing.Value, Missing.Value);
        }

        public RDOAddressEntry GetRdoAddressEntry(_MailItem item, string entryId)
        {
            System.Diagnostics.Debug.Assert(!ReferenceEquals(item, null) && !ReferenceEquals(entryId, null));
            if (!item.Saved)
                return null;

            try
            {
                RDOSession rdoSession = GetRdoSession(item);
                // The session is scoped to this call, while the address entry it finds is
                // returned.
                using (Com.Object(rdoSession))
                    return rdoSession.GetAddressEntryFromID(entryId, Missing.Value);
            }
            catch (System.Exception)
            {
            }

            return null;
        }

        public RDORecipients GetRdoRecipients(_MailItem item)
        {
            System.Diagnostics.Debug.Assert(!ReferenceEquals(item, null));
            // Same unsaved-item rule as in GetRdoRecipient.
            if (!item.Saved)
                return null;

            try
            {
                RDOMail rdoItem = GetRdoItem(item);
                using (Com.Object(rdoItem))
                    if (!ReferenceEquals(rdoItem, null))
                        return rdoItem.Recipients;
            }
            catch (System.Exception)
            {
            }

            return null;
        }

        public RDOMail GetRdoItem(_MailItem item)
        {
            System.Diagnostics.Debug.Assert(!ReferenceEquals(item, null));
            try
            {
                RDOSession rdoSession = GetRdoSession(item);
                using (Com.Object(rdoSession))
                    return rdoSession.GetMessageFromID(item.EntryID, Missing.Value, Missing.Value);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
