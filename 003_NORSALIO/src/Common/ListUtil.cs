/*
 * List helpers that compare elements through a caller-supplied IsEqual delegate.
 * RemoveAndReturnActuallyRemoved and AddAndReturnActuallyAdded work as a pair: the first removes
 * matches and records each as an (index, element) pair, and the second re-inserts such pairs at
 * their recorded indices, skipping elements already present. IsSameLists compares contents without
 * regard to order.
 */
using System.Collections.Generic;

namespace NORSALIO.Common {
    public class ListUtil<T> {
        public delegate bool IsEqual(T a, T b);

        /// <returns>elements that was actually deleted from list as pairs (index, element)</returns>
        public static List<NORSALIO.Common.CollectionUtils.Pair<int, T>> RemoveAndReturnActuallyRemoved(List<T> from, List<T> toRemove, IsEqual equal) {
            var result = new List<NORSALIO.Common.CollectionUtils.Pair<int, T>>();
            // Walking toRemove backwards and inserting at the front keeps result in toRemove
            // order, with each index as it was when that element was removed. Example: from
            // [a,b,c], toRemove [a,c]: c is taken at 2, then a at 0, giving [(0,a),(2,c)] and from
            // [b]; re-adding those pairs in order restores [a,b,c].
            for (int i = toRemove.Count - 1; i >= 0; --i) {
                int index = GetItemIndex(from, toRemove[i], equal);
                // Elements with no match are skipped, so result can be shorter than toRemove.
                if (index != -1) {
                    var pair = new NORSALIO.Common.CollectionUtils.Pair<int, T>(index, toRemove[i]);
                    result.Insert(0, pair);
                    from.RemoveAt(index);
                }
            }
            return result;
        }

        public static List<T> AddAndReturnActuallyAdded(List<T> to, List<NORSALIO.Common.CollectionUtils.Pair<int, T>> toAdd, IsEqual equal) {
            var result = new List<T>();
            foreach (var pair in toAdd) {
                if (!IsContain(to, pair.Second, equal)) {
                    result.Add(pair.Second);
                    // A recorded index of -1 appends; any other index goes through List.Insert,
                    // which throws when it exceeds the current Count.
                    if (pair.First != -1)
                        to.Insert(pair.First, pair.Second);
                    else
                        to.Add(pair.Second);
                }
            }
            return result;
        }

        public static bool IsSameLists(List<T> firstList, List<T> secondList, IsEqual equal) {
            if (firstList == null || secondList == null) {
                return false;
            } else if (firstList.Count != secondList.Count) {
                return false;
            } else {
                // Only membership is checked, so multiplicity is ignored: [a,a,b] and [a,b,b]
                // count as the same.
                foreach (T elem in firstList) {
                    if (!IsContain(secondList, elem, equal)) {
                        return false;
                    }
                }
                return true;
            }
        }

        public static void RemoveList(List<T> from, List<T> toRemove) {
            foreach (var item in toRemove) {
                from.Remove(item);
            }
        }

        public static bool IsSameLists(List<T> firstList, List<NORSALIO.Common.CollectionUtils.Pair<int,T>> secondList, IsEqual equal) {
            return IsSameLists(firstList, secondList.ConvertAll<T>(delegate(NORSALIO.Common.CollectionUtils.Pair<int, T> input) { return input.Second; }), equal);
        }

        private static bool IsContain(List<T> list, T item, IsEqual equal) {
            foreach (var elem in list) {
                if (equal(elem, item)) {
                    return true;
                }
            }
            return false;
        }

        private static int GetItemIndex(List<T> list, T item, IsEqual equal) {
            foreach (var elem in list) {
                if (equal(elem, item)) {
                    return list.IndexOf(elem);
                }
            }
            return -1;
        }
    }
}
