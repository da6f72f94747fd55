/*
 * Keeps browsing history as one HistoryState and works out new states for navigating to a folder
 * and for moving back or forward by an offset. NewHistory and MoveHistory return the new state
 * without storing it, so the caller must assign the result to CurrentState. Remove edits the
 * stored state's lists in place: it drops a removed folder and its descendants, merges
 * neighbouring duplicates and then raises HistoryItemsRemoved through the invoker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NORSALIO.Browser.Controller;
using NORSALIO.Common;
using NORSALIO.Common.Utils;

namespace NORSALIO.Browser.Model
{
    public class HistoryTracker : IDisposable
    {
        private ISynchronizeInvoke invoker;
        private IModel model;

        /// <summary>
        /// Replaced whole through CurrentState or Reset, but its lists are also changed in place by
        /// NewHistory and Remove.
        /// </summary>
        private HistoryState state = EmptyState;

        public HistoryTracker(ISynchronizeInvoke invoker, IModel model)
        {
            this.invoker = invoker;
            this.model = model;
        }

        #region accessors ====================

        public bool HasBackHistory
        {
            get { return BackHistory.Count > 0; }
        }

        public bool HasForwardHistory
        {
            get { return ForwardHistory.Count > 0; }
        }

        public List<IFolder> ForwardHistory
        {
            get { return state.forthHistory; }
        }

        public List<IFolder> BackHistory
        {
            get { return state.backHistory; }
        }

        #endregion

        #region NavigateTo() ====================

        /// <summary>
        /// bh is the stored state's own back list, so adding the current folder also changes the
        /// stored state before the new state copies it. The forward history is cleared, and the
        /// current folder is not added again when it already ends the back list.
        /// </summary>
        public HistoryState NewHistory(IFolder folder)
        {
            List<IFolder> bh = BackHistory;
            if (state.Current != null
                && !DuplicateItems(BackHistory, state.Current))
            {
                bh.Add(state.Current);
            }

            return new HistoryState(
                folder,
                bh,
                new List<IFolder>());
        }

        private static bool DuplicateItems(List<IFolder> history, IFolder current)
        {
            // Only the last back entry is checked, using Equals, so earlier repeats are kept.
            return history.Count > 0 && history[history.Count - 1].Equals(current);
        }

        #endregion

        #region go back, forward, up ====================

        /// <summary>
        /// A positive offset moves forward and a negative one moves back. Both are clamped to the
        /// length of the list used. Both lists are copied first, so the stored state is left
        /// unchanged.
        /// </summary>
        public HistoryState MoveHistory(int offset)
        {
            List<IFolder> back = new List<IFolder>();
            Common.CollectionUtils.Copy.From<IFolder>(BackHistory).To(back);

            List<IFolder> forward = new List<IFolder>();
            Common.CollectionUtils.Copy.From<IFolder>(ForwardHistory).To(forward);

            if (offset == 0)
            {
                return state;
            }
            else if (offset > 0)
            {
                // Worked example: back [A], current B, forward [C,D,E], offset 2 gives index 1.
                // Back becomes [A,B,C], current becomes D and forward becomes [E]. An offset of 5
                // is clamped to index 2, giving E with an empty forward list.
                int newCurrentItemIndex = offset - 1;
                newCurrentItemIndex = Math.Min(forward.Count - 1, newCurrentItemIndex);

                back.Add(state.current);
                back.AddRange(forward.GetRange(0, newCurrentItemIndex));

                return new HistoryState(
                    forward[newCurrentItemIndex],
                    back,
                    forward.GetRange(newCurrentItemIndex + 1, forward.Count - (newCurrentItemIndex + 1)));
            }
            else
            {
                // Worked example: back [A,B,C], current D, forward [E], offset -2 gives movedCount
                // 2 and index 2. The new current is back[1], which is B. [C] is put in front of
                // [D,E], and back is cut to [A]. An offset of -5 clamps to 3, giving current A and
                // forward [B,C,D,E].
                int movedCount = Math.Min(Math.Abs(offset), back.Count);

                forward.Insert(0, state.current);

                int newCurrentItemIndex = back.Count - (movedCount - 1);
                IFolder newCurrentItem = back[newCurrentItemIndex - 1];
                forward.InsertRange(0, back.GetRange(newCurrentItemIndex, movedCount - 1));
                back = back.GetRange(0, back.Count - movedCount);

                return new HistoryState(newCurrentItem, back, forward);
            }
        }

        #endregion

        public HistoryState CurrentState
        {
            get { return state; }
            set { state = value; }
        }

        public static HistoryState EmptyState
        {
            get { return new HistoryState(); }
        }

        /// <summary>
        /// Starts from the given folder with empty back and forward lists, unlike EmptyState, whose
        /// current folder is null.
        /// </summary>
        public static HistoryState GetInitialState(IFolder folder)
        {
            return new HistoryState(folder, new List<IFolder>(), new List<IFolder>());
        }

        #region IDisposable members =====================

        public void Dispose()
        {
        }

        #endregion

        #region events =====================

        public event NoArgsAction HistoryItemsRemoved;

        #endregion

        /// <summary>
        /// Removal can leave equal folders next to each other. For example, [A,X,A] without X
        /// becomes [A,A], so both lists are compacted after the removal and before the event fires.
        /// </summary>
        public void Remove(IModelEntryKey entry)
        {
            RemoveFromHistory(BackHistory, entry);
            RemoveFromHistory(ForwardHistory, entry);

            CompactHistory(BackHistory);
            CompactHistory(ForwardHistory);

            Common.CollectionUtils.Fire.Async(invoker).Event(HistoryItemsRemoved);
        }

        /// <summary>
        /// Keeps only the first of each run of consecutive equal folders, so [A,A,B,A] becomes
        /// [A,B,A]. The index does not move after a removal, so the next item is checked against
        /// the same previous folder.
        /// </summary>
        protected static void CompactHistory(List<IFolder> history)
        {
            IFolder previous = null;
            for (int index = 0; index < history.Count;)
            {
                IFolder f = history[index];
                if (previous == null || !previous.Equals(f))
                {
                    previous = f;
                    ++index;
                }
                else
                {
                    history.RemoveAt(index);
                }
            }
        }

        protected void RemoveFromHistory(List<IFolder> history, IModelEntryKey entry)
        {
            // If the key does not resolve to a folder, folderEntry is null and is still passed to
            // IsDescendantOf.
            IFolder folderEntry = model.GetEntry(entry) as IFolder;

            history.RemoveAll(delegate(IFolder folder)
            {
                // A folder is dropped if its own key equals the removed key, or if the model
                // reports it as lying under the removed folder.
                return folder.Key.Equals(entry) || model.IsDescendantOf(folderEntry, folder);
            });
        }

        /// <summary>
        /// This replaces the state with a new empty one and does not raise HistoryItemsRemoved.
        /// </summary>
        public void Reset()
        {
            CurrentState = EmptyState;
        }
    }
}
