/*
 * Pairs an attachment list with a flag telling whether the list was actually loaded. An unloaded
 * list reports IsEmpty even when it holds entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.StringUtils;

namespace NORSALIO.Distribution
{
    [Serializable]
    public class DistributionAttachments : IEnumerable
    {
        private IList<IAttachment> attachments;
        private bool loaded;

        public DistributionAttachments(IList<IAttachment> attachments, bool loaded)
        {
            // A null argument becomes an empty list, so Count, enumeration and the AsList setter
            // never meet null.
            if (attachments == null)
            {
                this.attachments = new List<IAttachment>();
            }
            else
            {
                this.attachments = attachments;
            }
            this.loaded = loaded;
        }

        public IList<IAttachment> AsList
        {
            get
            {
                return attachments;
            }
            set
            {
                // The list is cleared in place and refilled, so holders of the list from AsList
                // see the new contents. Assigning marks the attachments loaded.
                attachments.Clear();
                Copy.From(value).To(attachments);
                loaded = true;
            }
        }

        public bool Loaded
        {
            get { return loaded; }
        }

        public bool IsEmpty
        {
            // For example, loaded false with three entries gives IsEmpty true while Count still
            // returns 3.
            get { return !loaded || Is.NullOrEmptyList(attachments); }
        }

        public int Count
        {
            get { return attachments.Count; }
        }

        public static DistributionAttachments Empty()
        {
            // The list is unloaded, so IsEmpty is true until AsList is assigned.
            return new DistributionAttachments(new List<IAttachment>(), false);
        }

        public IEnumerator GetEnumerator()
        {
            return attachments.GetEnumerator();
        }

        public override string ToString()
        {
            return StringOf.Attachments("Attachments:", attachments, 50);
        }
    }
}
