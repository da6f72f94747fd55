/*
 * Holds the To, Cc and Bcc recipient addresses as plain strings. It compares them with the
 * recipients a distribution was sent to, giving both the addresses that are new and the sent
 * recipients that were dropped. Both comparisons work per type and match strings exactly.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.StringUtils;
using NORSALIO.WS;

namespace NORSALIO.Distribution
{
    [Serializable]
    public class RecipientAddresses
    {
        private List<string> to;
        private List<string> cc;
        private List<string> bcc;

        /// <summary>
        /// Each list is copied, and a null or empty input becomes an empty list, so the fields are
        /// never null.
        /// </summary>
        public RecipientAddresses(IList<string> to, IList<string> cc, IList<string> bcc) {
            this.to = Is.NullOrEmptyList(to) ? new List<string>() : new List<string>(to);
            this.cc = Is.NullOrEmptyList(cc) ? new List<string>() : new List<string>(cc);
            this.bcc = Is.NullOrEmptyList(bcc) ? new List<string>() : new List<string>(bcc);
        }

        public static RecipientAddresses Empty
        {
            get
            {
                return new RecipientAddresses(null, null, null);
            }
        }
        public bool IsEmpty
        {
            get
            {
                return Is.NullOrEmpty(to) && Is.NullOrEmpty(cc) && Is.NullOrEmpty(bcc);
            }
        }
        public List<string> To
        {
            // Returns the internal list itself, so callers can change this set through it.
            get
            {
                return to;
            }
        }
        public List<string> Cc
        {
            get
            {
                return cc;
            }
        }
        public List<string> Bcc
        {
            get
            {
                return bcc;
            }
        }

        /// <summary>
        /// The addresses of this set that are not among the sent recipients of the same type.
        /// </summary>
        public RecipientAddresses GetAddedRecipients(THRURecipients sent)
        {
            return new RecipientAddresses(Added(to, sent.To), Added(cc, sent.Cc), Added(bcc, sent.Bcc));
        }

        /// <summary>
        /// The sent recipients whose address is no longer in this set under the same type.
        /// </summary>
        public THRURecipients GetRemovedRecipients(THRURecipients sent)
        {
            return new THRURecipients(Removed(to, sent.To), Removed(cc, sent.Cc), Removed(bcc, sent.Bcc));
        }

        /// <summary>
        /// Keeps the first of equal addresses, in list order.
        /// </summary>
        public static List<string> FilterDuplicates(List<string> addresses)
        {
            List<string> result = new List<string>();
            foreach (string address in addresses)
                if (!result.Contains(address))
                    result.Add(address);
            return result;
        }

        private static List<string> Added(List<string> addresses, List<NORSALIORecipientData> sent)
        {
            // Keeps each address that has no sent recipient of the same type with an exactly equal
            // Email. To [a, b] against sent To emails [b] gives [a].
            return addresses.FindAll(delegate(string address) { return !sent.Exists(delegate(NORSALIORecipientData r) { return address.Equals(r.Email); }); });
        }

        private static List<NORSALIORecipientData> Removed(List<string> addresses, List<NORSALIORecipientData> sent)
        {
            // Keeps the sent recipients whose Email is not in this type's addresses, matching
            // case-sensitively.
            return sent.FindAll(delegate(NORSALIORecipientData r) { return !addresses.Contains(r.Email); });
        }

        public override string ToString()
        {
            // One line each for To, Cc and Bcc, joined with a newline.
            return Smart.Join(New.List(StringOf.Recipients("To: ", To, 50),StringOf.Recipients("Cc: ", Cc, 50),StringOf.Recipients("Bcc: ", Bcc, 50)),"\n");
        }
    }
}
