/*
 * Keeps a live list of attachment objects, plus a snapshot that SaveState copies and RestoreState
 * puts back. Every change made through Add, Remove, Clear or RestoreState raises the Added or
 * Removed event, and the event receives only the items that actually changed. IsInitialState and
 * NumDeletedAttachments compare the live list against the snapshot, so SaveState should be called
 * once the starting set of attachments is loaded.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.Common;

namespace NORSALIO.Attachment
{
    public class Attachments
    {
        private List<IAttachment> att = new List<IAttachment>();
        private List<IAttachment> backUp = new List<IAttachment>();
        private System.Action<List<IAttachment>> addedHandlers;
        private System.Action<List<IAttachment>> removedHandlers;

        /// <summary>
        /// The Removed event receives everything that was in the list, and the Added event then
        /// receives the whole snapshot, even items that were present both before and after.
        /// </summary>
        public void RestoreState()
        {
            if (backUp == null)
                throw new InvalidOperationException("Unable to restore state. State is not saved");

            List<IAttachment> restored = backUp;

            // The current contents are copied before clearing, so the Removed handlers still get
            // the old items.
            List<IAttachment> previous = new List<IAttachment>(att);

            att.Clear();

            Common.CollectionUtils.Copy.From(backUp).To(att);

            Common.CollectionUtils.Fire.Event(removedHandlers, previous);
            // This passes the snapshot list itself, not a copy, so handlers that change it also
            // change the saved state.
            Common.CollectionUtils.Fire.Event(addedHandlers, restored);
        }

        public void SaveState()
        {
            backUp.Clear();
            Common.CollectionUtils.Copy.From(att).To(backUp);
        }

        public int Add(List<IAttachment> attachments)
        {
            // don't add duplicates
            attachments.RemoveAll(att.Contains);

            if (attachments.Count > 0)
            {
                att.AddRange(attachments);
                Common.CollectionUtils.Fire.Event(addedHandlers, attachments);
            }
            return attachments.Count;
        }

        public List<IAttachment> GetAttachments()
        {
            // This returns the live list, so changes made through it raise no events.
            return att;
        }

        /// <summary>
        /// adds event when attachments are added to list
        /// </summary>
        public event Action<List<IAttachment>> Added
        {
            add { addedHandlers += value; }
            remove { addedHandlers -= value; }
        }

        /// <summary>
        /// adds event when attachment is removed from list
        /// </summary>
        public event Action<List<IAttachment>> Removed
        {
            add { removedHandlers += value; }
            remove { removedHandlers -= value; }
        }

        public int Remove(List<IAttachment> attachments)
        {
            List<IAttachment> removed = new List<IAttachment>();
            attachments.ForEach(attachment =>
            {
                // List.Remove takes out only the first equal entry, and items that are not present
                // are left out of the event and the count.
                if (att.Remove(attachment))
                    removed.Add(attachment);
            });

            if (removed.Count > 0)
            {
                Common.CollectionUtils.Fire.Event(removedHandlers, removed);
            }
            return removed.Count;
        }

        public bool Remove(IAttachment attachment)
        {
            List<IAttachment> removed = new List<IAttachment>();
            if (att.Remove(attachment))
            {
                removed.Add(attachment);
                Common.CollectionUtils.Fire.Event(removedHandlers, removed);
                return true;
            }
            return false;
        }

        public int Clear()
        {
            // The list is copied before clearing so the handlers receive the removed items.
            List<IAttachment> removed = new List<IAttachment>(att);

            if (removed.Count > 0)
            {
                att.Clear();
                Common.CollectionUtils.Fire.Event(removedHandlers, removed);
            }
            return removed.Count;
        }
        
        public bool IsInitialState
        {
            get
            {
                return Check.List(att).Equals(backUp);
            }
        }

        public int NumDeletedAttachments
        {
            // This goes negative when more items are held than were saved. For example, 5 saved
            // and 3 now held gives 2.
            get { return backUp.Count - att.Count; }
        }
    }
}
