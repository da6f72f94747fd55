/*
 * Keeps the live list of attachments plus a saved copy, so edits can be compared with or rolled
 * back to the last SaveState. AddAttachments and RemoveAttachments change the live list and raise
 * Added or Removed with only the items that actually changed. RestoreState puts the saved items
 * back, raising Removed for everything held before and then Added for the saved items.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;


namespace NORSALIO.Outlook.Main.Form.Attachment
{
    public class Attachments
    {
        private List<IAttachment> att = new List<IAttachment>();

        private List<IAttachment> backUp = new List<IAttachment>();

        public event Action<List<IAttachment>> Added;
        public event Action<List<IAttachment>> Removed;

        public void RestoreState()
        {
            if (backUp == null)
                throw new InvalidOperationException("Unable to restore state. State is not saved");

            List<IAttachment> tmp = backUp;

            List<IAttachment> deleted = new List<IAttachment>(att);

            att.Clear();
            Copy.From(backUp).To(att);

            Fire.Event(Removed, deleted);
            Fire.Event(Added, tmp);
        }

        public void SaveState()
        {
            Copy.From(att).To(backUp);
        }

        public int AddAttachments(List<IAttachment> attachments)
        {
            // Prunes the caller's list in place, dropping items already held (by Equals), so the
            // return value and the Added payload count only new items: passing [a, b] with a
            // already held leaves [b] and returns 1.
            attachments.RemoveAll(a => att.IndexOf(a) != -1);
            if (attachments.Count > 0)
            {
                att.AddRange(attachments);
                Fire.Event(Added, attachments);
            }
            return attachments.Count;
        }

        public List<IAttachment> GetAttachments()
        {
            return att;
        }

        public int RemoveAttachments(List<IAttachment> attachments)
        {
            List<IAttachment> removed = new List<IAttachment>();
            attachments.ForEach(attachment => { if (att.Remove(attachment)) removed.Add(attachment); });
            if (removed.Count > 0)
                Fire.Event(Removed, removed);
            return removed.Count;
        }

        public bool IsInitialState
        {
            get { return Check.List(att).Equals(backUp); }
        }

        public int NumDeletedAttachments
        {
            // Saved count minus current count, e.g. 5 saved and 3 now gives 2; adding after the
            // save can take it below zero.
            get { return backUp.Count - att.Count; }
        }
    }
}
