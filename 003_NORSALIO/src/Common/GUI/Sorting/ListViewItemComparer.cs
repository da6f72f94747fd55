/*
 * Adapts a model-entry comparer to ListView rows. Each item's Tag is read as an EntryDescription,
 * and the entries inside are compared. Sort order and order switching go straight to the wrapped
 * comparer.
 */
using NORSALIO.Browser.View.FilesPane;
using log4net;
using System;
using NORSALIO.Browser.Model;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI.Sorting
{
	internal class ListViewItemComparer : ITwoWayComparer, IComparerControl
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ListViewItemComparer));

        private IControlledComparer<IModelEntry> comparer;

        public ListViewItemComparer(IControlledComparer<IModelEntry> comparer)
        {
            this.comparer = comparer;
        }

        public SortOrder SortOrder {
            get { return comparer.SortOrder; } 
            set { comparer.SortOrder = value; }
        }

        public void SwitchOrder()
        {
            comparer.SwitchOrder();
        }

        public bool CanCompare(object x, object y)
        {
            return x is ListViewItem && y is ListViewItem;
        }

        public int Compare(object x, object y)
        {
            try {
                ListViewItem xItem  = (ListViewItem) x;
                ListViewItem yItem = (ListViewItem) y;

                EntryDescription xDesc = (EntryDescription)xItem.Tag;
                EntryDescription yDesc = (EntryDescription)yItem.Tag;

                return comparer.Compare(xDesc.Entry, yDesc.Entry);
            } catch (Exception e) {
                // Any failure, such as a Tag that is null or of another type, is logged and
                // treated as equal, so one bad row does not abort the ListView sort.
                log.Error(e);
                return 0;
            }
        }
	}
}
