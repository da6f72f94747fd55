/*
 * Multi-key comparer keyed by column index. Compare asks each registered comparer in turn and
 * returns the first non-zero result. It returns zero when every comparer ties or none is
 * registered.
 */
using System.Collections.Generic;
using NORSALIO.Common.CollectionUtils;

namespace   NORSALIO.Common.GUI.Sorting
{
    public class CompositeComparer : ICompositeComparer
    {
        public int ComparersCount()
        {
            return comparers.Count;
        }

        public int Compare(object x, object y)
        {
            foreach (ITwoWayComparer comparer in comparers.Values) {
                int result = comparer.Compare(x, y);
                if (result != 0)
                    return result;
            }

            return 0;
        }

        private Dictionary<int, ITwoWayComparer> comparers = new Dictionary<int, ITwoWayComparer>();

        /// <summary>
        /// If the column already has a comparer, that one is kept and returned. A null return means
        /// the new comparer was stored.
        /// </summary>
        public ITwoWayComparer AddComparer(int columnIndex, ITwoWayComparer comparer)
        {
            if (comparers.ContainsKey(columnIndex))
               return comparers[columnIndex];
            else {
                comparers.Add(columnIndex, comparer);
                return null;
            }
        }

        public void RemoveComparer(int columnIndex)
        {
            comparers.Remove(columnIndex);
        }

        public ITwoWayComparer GetComparer(int columnIndex)
        {
            return Map.Get(comparers, columnIndex);
        }

        public void RemoveAll()
        {
            comparers.Clear();
        }

        public Dictionary<int, ITwoWayComparer> Comparers
        {
            get {
                // This returns a copy, so changing the returned dictionary does not affect this
                // comparer.
                return new Dictionary<int, ITwoWayComparer>(comparers);
            }
        }
    }
}
