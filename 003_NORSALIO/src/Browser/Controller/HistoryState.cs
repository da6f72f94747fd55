/*
 * Holds one snapshot of folder navigation: the folder now shown, the folders behind it and the
 * folders ahead of it. HistoryTracker builds new snapshots from the current one and also reads and
 * changes these lists directly through the internal fields, so a snapshot can change after it is
 * made.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Browser.Model;

namespace NORSALIO.Browser.Controller
{
    public class HistoryState
    {
        /// <summary>
        /// Oldest first: HistoryTracker appends the folder being left, so the last item is the most
        /// recent one.
        /// </summary>
        internal List<IFolder> backHistory = new List<IFolder>();
        /// <summary>
        /// Nearest first: moving forward by one takes item 0.
        /// </summary>
        internal List<IFolder> forthHistory = new List<IFolder>();
        internal IFolder current = null;

        /// <summary>
        /// Leaves current null and both lists empty; HistoryTracker.EmptyState builds its states
        /// this way.
        /// </summary>
        public HistoryState()
        {            
        }
        
        /// <summary>
        /// Both lists are copied, so later changes to the caller's lists don't reach this state,
        /// though the folders themselves are shared.
        /// </summary>
        public HistoryState(IFolder current, IList<IFolder> backHistory, IList<IFolder> forthHistory)
        {
            this.current = current;
            this.backHistory = new List<IFolder>(backHistory);
            this.forthHistory = new List<IFolder>(forthHistory);
        }

        public IFolder Current
        {
            get { return current; }
        }

        public override int GetHashCode()
        {
            return backHistory.GetHashCode() + 29 * forthHistory.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            
            HistoryState state = obj as HistoryState;
            if (state == null)
                return false;
            
            // Together with the next check, this passes only when both current folders are null or
            // are the same reference.
            if (current != null && !object.ReferenceEquals(current, state.current))
                return false;
            if (state.current != null && !object.ReferenceEquals(state.current, current))
                return false;
            
            if (state.backHistory.Count == 0 && backHistory.Count == 0 && state.forthHistory.Count == 0 && forthHistory.Count == 0)
                return true;
            
            // The lists are compared element by element, each folder by reference.
            if (!SameFolders(backHistory, state.backHistory))
                return false;
            if (!SameFolders(forthHistory, state.forthHistory))
                return false;
            
            return true;
        }

        private static bool SameFolders(List<IFolder> a, List<IFolder> b)
        {
            if (a.Count != b.Count)
                return false;
            for (int i = 0; i < a.Count; i++)
            {
                if (!object.ReferenceEquals(a[i], b[i]))
                    return false;
            }
            return true;
        }
    }
}
