/*
 * Flows list view items left to right in rows that wrap at the available width. It then resizes
 * the list view to show at most RowsCount rows and turns scrolling on only when more rows exist.
 * Layout reads the current size and hands the item collection to LayoutItems, which positions
 * every item and reports row counts and row height. Layout then compares the new row count with
 * how many rows the old height held.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI.Attachment
{
    /// <summary>
    /// Manager that calculates the positions of ListView items.
    /// </summary>
    public class LVLayoutManager : ILVLayoutManager
    {
        private const int LV_DELTA = 20;
        private int rowsCount = 3;
        private int itemsSpacing = 20;
        private int iconWidth = 16;

        /// <summary>
        /// Upper limit on the rows the resized list view shows; CalcRows also caps its count with
        /// it.
        /// </summary>
        public int RowsCount
        {
            get { return rowsCount; }
            set { rowsCount = value; }
        }

        /// <summary>
        /// Horizontal gap in pixels after each item, also reserved at the right edge when
        /// LayoutItems decides whether to wrap.
        /// </summary>
        public int ItemsSpacing
        {
            get { return itemsSpacing; }
            set { itemsSpacing = value; }
        }

        /// <summary>
        /// Calculates the positions of listview items.
        /// </summary>
        /// <param name="lv">list view adapter</param>
        /// <returns>number of hidden rows (e.g. when there are 3 displayed rows in ListView and we 
        /// have 4 rows total the result should be 1)</returns>
        public virtual int Layout(IListViewAdapter lv) {
            // Reserves room for a vertical scroll bar plus 5 pixels, so the rows are laid out
            // within the width left over.
            int borderWidth = SystemInformation.VerticalScrollBarWidth +5;
            float lvWidth = (lv.Width - borderWidth);

            // Captured before the height is changed below, so CalcRows measures the old size.
            // Example: row height 19 and old height 38 give 2 rows; with 3 laid-out rows Layout
            // returns 1.
            float lvHeight = lv.Height;
            LayoutInfo layoutInfo = LayoutItems(lv.ListItems, lvWidth);

            lv.Height = layoutInfo.LvRows * layoutInfo.RowHeight + lv.BordersWidth;

            bool scrollable = layoutInfo.TotalRows > rowsCount;
            lv.Scrollable = scrollable;

            int rows = CalcRows(lvHeight, layoutInfo.RowHeight);

            return (layoutInfo.LvRows - rows);
        }

        /// <summary>
        /// A height that is an exact multiple of the row height divides evenly, and a partial row
        /// counts as one more, capped at RowsCount. A zero row height, which happens with no items,
        /// yields 1.
        /// </summary>
        private int CalcRows(float height, int rowHeight) {
            if (rowHeight == 0) {
                return 1;
            }
            else if (((int)height % rowHeight) == 0)
                return (int)height / rowHeight;
            else
                return ((int)height / rowHeight + 1) <= rowsCount ? (int)height / rowHeight + 1 : rowsCount;
        }

        #region Private
        private class LayoutInfo
        {
            public int TotalRows;
            public int LvRows;
            public int RowHeight;
        }

        private LayoutInfo LayoutItems(IListViewItemsAdapter items, float width) {
            int rows = 1;
            int row = 0;
            int y = 0;
            bool firstItem = true; // indicate that we need move to the next line
            LayoutInfo result = new LayoutInfo();

            foreach (IListViewItemAdapter item in items) {
                if (item == null) {
                    continue;
                }

                // Each item overwrites the row height, so the last non-null item decides it, with
                // 3 pixels added as padding.
                result.RowHeight = (int)item.Height + 3;
                // Example: width 200, spacing 20 and items 50 wide place x at 0, then 70; the
                // third starts at 140, and 140 + 50 > 180, so it wraps. The first item never adds
                // a row, even if it is too wide.
                if (row + item.Width > width - ItemsSpacing) {
                    row = 0;

                    if (!firstItem) {
                        rows++;
                        y += result.RowHeight;
                    }
                }

                item.SetLocation(row, y);
                row += (int)item.Width + ItemsSpacing;
                firstItem = false;
            }

            // With no items, rows stays 1 and RowHeight stays 0.
            result.LvRows = Math.Min(rows, rowsCount);
            result.TotalRows = rows;   
            return result;
        } 
        #endregion
    }
}
