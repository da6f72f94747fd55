/*
 * Holds the To, Cc and Bcc recipients as NORSALIORecipientData lists, each a private copy that is
 * never null. It is used for the recipients a distribution was sent to and for recipients that
 * were removed locally. Ids flattens the three lists into recipient ids.
 */
using System;
using System.Collections.Generic;
using NORSALIO.WS;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.StringUtils;

namespace NORSALIO.Distribution
{
    [Serializable]
    public class THRURecipients
    {
        /// <summary>
        /// These initial nulls are always replaced by the constructor with a copy or an empty list.
        /// </summary>
        private List<NORSALIORecipientData> to=null;
        private List<NORSALIORecipientData> cc=null;
        private List<NORSALIORecipientData> bcc=null;

        public THRURecipients(IList<NORSALIORecipientData> to, IList<NORSALIORecipientData> cc, IList<NORSALIORecipientData> bcc)
        {
            this.to = Is.NullOrEmptyList(to)? new List<NORSALIORecipientData> () :  new List<NORSALIORecipientData>(to);
            this.cc =  Is.NullOrEmptyList(cc)? new List<NORSALIORecipientData> () :  new List<NORSALIORecipientData>(cc);
            this.bcc = Is.NullOrEmptyList(bcc)? new List<NORSALIORecipientData> () : new List<NORSALIORecipientData>(bcc);
        }

       
        public static THRURecipients Empty
        {
            get {
                return new THRURecipients(null, null, null);
            }
        }

        public List<NORSALIORecipientData> To
        {
            get {
                return to;
            }
        }

        public List<NORSALIORecipientData> Cc
        {
            get {
                return cc;
            }
        }

        public List<NORSALIORecipientData> Bcc
        {
            get {
                return bcc;
            }
        }
        public bool IsEmpty
        {
            get
            {
                return Is.NullOrEmpty(to) && Is.NullOrEmpty(cc) && Is.NullOrEmpty(bcc);
            }
        }
        public int[] Ids
        {
            get
            {
                // Ids come in To, Cc, Bcc order, with duplicates kept: To [1, 2], Cc [] and Bcc
                // [2] give [1, 2, 2].
                List<int> result = new List<int>();
                result.AddRange(to.ConvertAll<int>(GetRecipientId));
                result.AddRange(cc.ConvertAll<int>(GetRecipientId));
                result.AddRange(bcc.ConvertAll<int>(GetRecipientId));
                return result.ToArray();
            }
        }
        private int GetRecipientId(NORSALIORecipientData recipient)
        {
            return recipient.RecipientID;
        }
        public override string ToString()
        {
            // Same format as RecipientAddresses.ToString, using the recipients' data.
            return Smart.Join(New.List(StringOf.Recipients("To: ", To, 50), StringOf.Recipients("Cc: ", Cc, 50), StringOf.Recipients("Bcc: ", Bcc, 50)), "\n");
        }
    }
}
