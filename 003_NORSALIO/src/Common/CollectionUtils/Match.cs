using System;
using System.Collections.Generic;
using NORSALIO.Common.GUI.ExtListView;

namespace NORSALIO.Common.CollectionUtils {
    public class Match {
        #region Any
        /// <summary>
        /// Returns Match.Any Predicate containing specified list.
        /// </summary>
        /// <typeparam name="ElemType">Type of elements to macth.</typeparam>
        /// <param name="list">Containing list.</param>
        /// <returns>Created Predicate.</returns>
        public static Predicate<ElemType> Any<ElemType>(System.Collections.Generic.IList<ElemType> list) {
            // The matcher copies the list, so later changes to the source list do not change what
            // matches.
            return new ListMatcher<ElemType>(list).Match;
        }
        #endregion
        #region ItemByTag
        /// <summary>
        /// Returns Predicate for comparing IconedListViewItems by element.
        /// </summary>
        /// <typeparam name="ElemType">Type of elements to macth.</typeparam>
        /// <param name="elem">Element to compare containing list.</param>
        /// <returns>Created Predicate.</returns>
        public static Predicate<IconedListViewItem> ItemByTag<ElemType>(ElemType elem) {
            return delegate(IconedListViewItem item) {
                // Items with a null Tag never match.
                return item.Tag != null && item.Tag.Equals(elem);
            };
        }

        #endregion
		private class ListMatcher<ElemType> {
            private List<ElemType> list;

            public ListMatcher(IList<ElemType> list) {
                this.list = new List<ElemType>(list);
            }

            public bool Match(ElemType elem) {
                return list.Contains(elem);
            }
        }
    }
}
