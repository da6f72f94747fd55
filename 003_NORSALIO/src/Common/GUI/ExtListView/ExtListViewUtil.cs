/*
 * Sizes list-view header columns. LayoutColumns shares a target width among the resizable columns
 * in proportion to their current widths. It clamps any column that leaves its MinSize..MaxSize
 * range and spreads the rest over the others. AutoresizeColumn fits one column to its widest cell
 * text by taking width from, or giving it to, its neighbours. Both paths walk column arrays
 * through a ListEnumerator and first drop locked columns, subtracting their widths from the
 * target. The remaining helpers hit-test the header and check a proposed width against the column
 * limits or the total space.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common.CollectionUtils;
using System.Windows.Forms;
using System.Drawing;
using NORSALIO.Platform;

namespace NORSALIO.Common.GUI.ExtListView
{
    public class ExtListViewUtil
    {
        public void AdjustColumnsWidth(ExtColumnHeader[] columns, int width)
        {
            // Walks every column from index 0, so a locked column anywhere in the array reduces
            // the width left for the others.
            AdjustColumnsWidthInt(width, new ListEnumerator(columns));
        }

        public static void AutoresizeColumn(ExtListViewUtil util, IconedListViewItem[] items, ExtColumnHeader[] columns, int columnIdx, ITextSizeCalculator calculator)
        {
            // A locked column is never auto-sized, and its neighbours are left untouched.
            if (columns[columnIdx].LockSize)
                return;
            int longestTextWidth = LongestTextWidth(items, calculator, columnIdx);
            ResizeColumn(columnIdx, columns, longestTextWidth);
        }

        public static ExtColumnHeader CreateColumn(LvColumnDescription desc)
        {
            // Width is rounded with Math.Round's default to-even rule, so 120.5 becomes 120 and
            // 121.5 becomes 122; MaxSize is not taken from the description.
            return new ExtColumnHeader {
                Text = desc.Text,
                TextAlign = desc.Align,
                ToolTipText = desc.TooltipText,
                Width = (int)Math.Round(desc.Width),
                ImageIndex = desc.IconIndex,
                LockSize = desc.LockSize,
                MinSize = desc.MinSize
            };
        }


#region Layout implementation

        /// <summary>
        /// Consumes the list: the first out-of-range column is clamped and removed, and the rest
        /// are laid out again recursively with its width subtracted. Example: widths 100 and 300
        /// with desiredWidth 600 give shares 150 and 450; if the second column's MaxSize is 400, it
        /// is set to 400 and removed, and the first column alone gets 600 - 400 = 200.
        /// </summary>
        private static void LayoutColumns(List<ExtColumnHeader> columns, int desiredWidth)
        {
            if (desiredWidth <= 0) {
                foreach (ExtColumnHeader header in columns) {
                    header.Width = header.MinSize;
                }
            }

            // Shares are recomputed from the remaining columns' still unchanged widths, so after a
            // removal they again sum to 1.
            List<float> percents = CalcPercents(columns);
            for (int i = 0; i < columns.Count; i++) {
                ExtColumnHeader header = columns[i];
                int colWidth = (int)Math.Round(desiredWidth * percents[i]);
                if (IsWidthNotValidForColumn(header, colWidth)) {
                    SetMinOrMaxWidth(header, colWidth);
                    columns.Remove(header);
                    LayoutColumns(columns, desiredWidth - header.Width);
                    return;
                }
            }

            // All but the last column get their rounded share and the last takes the remainder, so
            // the widths add up exactly to desiredWidth: 101 split 0.5/0.5 rounds 50.5 to 50 for
            // the first column and leaves 51 for the last.
            if (columns.Count > 0) {
                int calcWidth = 0;
                for (int i = 0; i < columns.Count - 1; i++) {
                    ExtColumnHeader header = columns[i];
                    int colWidth = (int)Math.Round(desiredWidth * percents[i]);
                    calcWidth += colWidth;
                    header.Width = colWidth;
                }
                Last.Element(columns).Width = desiredWidth - calcWidth;
            }
        }

        private static void SetMinOrMaxWidth(ExtColumnHeader header, int colWidth)
        {
            // Only called for an out-of-range width: below MinSize clamps up to MinSize, and
            // otherwise the width must be above MaxSize and clamps down.
            header.Width = (header.MinSize > colWidth) ? header.MinSize : header.MaxSize;
        }

        private static bool IsWidthNotValidForColumn(ExtColumnHeader header, int colWidth)
        {
            return (header.MinSize > colWidth || header.MaxSize < colWidth);
        }

        /// <summary>
        /// Each share is the column's width divided by the sum of the widths in the list; 100 and
        /// 300 give 0.25 and 0.75.
        /// </summary>
        private static List<float> CalcPercents(List<ExtColumnHeader> columns)
        {
            int width = 0;

            foreach (ExtColumnHeader header in columns) {
                width += header.Width;
            }

            List<float> percents = new List<float>(columns.Count);
            foreach (ExtColumnHeader header in columns) {
                percents.Add(((float)header.Width) / width);
            }

            return percents;
        }

#endregion

        public static int ColumnAtPosition(IntPtr header, Point point)
        {
            // HDM_HITTEST reads the point from the buffer and returns the index of the header item
            // under it; HeaderToolTip treats -1 as no column.
            Win32.HDHITTESTINFO info = new Win32.HDHITTESTINFO();
            info.pt = point;
            using (HGlobalBuffer buffer = new HGlobalBuffer(info)) {
                return Win32.SendMessage(header, Win32.HDM_HITTEST, 0, (IntPtr)buffer);
            }
        }

        public static bool IsMinMaxConstaintViolated(Win32.NMHEADER nmheader, Win32.HDITEM item, ExtColumnHeader[] extColumns)
        {
            // cxy is the width the header proposes for column iItem, and it is rejected when it
            // falls outside that column's MinSize..MaxSize.
            return item.cxy > extColumns[nmheader.iItem].MaxSize || item.cxy < extColumns[nmheader.iItem].MinSize;
        }

        /// <summary>
        /// Counts columns left of colIdx at their current widths, the column itself at
        /// actualColWidth, and columns to its right at the least they can take: their width if
        /// locked, else MinSize. Left widths 100, actual 200, and a locked 50 plus an unlocked
        /// MinSize 30 on the right give 380, which is too long for any maxWidth up to 380.
        /// </summary>
        public static bool IsColumnTooLong(ExtColumnHeader[] columns, int maxWidth, int colIdx, int actualColWidth)
        {
            int allColsWidth = 0;
            for (int i = 0; i < colIdx; i++) {
                allColsWidth += columns[i].Width;
            }
            allColsWidth += actualColWidth;
            for (int i = colIdx + 1; i < columns.Length; i++) {
                if (columns[i].LockSize)
                    allColsWidth += columns[i].Width;
                else
                    allColsWidth += columns[i].MinSize;
            }
            return allColsWidth >= maxWidth;
        }

        private static void AdjustColumnsWidthInt(int width, ListEnumerator enumerator)
        {
            List<ExtColumnHeader> columnsAvailableForResize = ColumnsAvailableForResize(enumerator, ref width);
            LayoutColumns(columnsAvailableForResize, width);
        }


        /// <summary>
        /// Reset makes the walk start from the enumerator's origin. width loses each locked
        /// column's width, so 500 with one locked 120-wide column leaves 380 for the returned
        /// unlocked columns.
        /// </summary>
        private static List<ExtColumnHeader> ColumnsAvailableForResize(ListEnumerator enumerator, ref int width)
        {
            List<ExtColumnHeader> columnsAvailableForResize = new List<ExtColumnHeader>();
            enumerator.Reset();
            while (enumerator.MoveNext()) {
                ExtColumnHeader header = (ExtColumnHeader)enumerator.Current;
                if (header.LockSize)
                    width = width - header.Width;
                else
                    columnsAvailableForResize.Add(header);
            }
            return columnsAvailableForResize;
        }

#region Autoresizing of the column

        private static int LongestTextWidth(IconedListViewItem[] items, ITextSizeCalculator calculator, int columnIdx)
        {
            // Adds a 10-pixel margin to the measured width, truncated to whole pixels, so text
            // measuring 57.6 yields 67; with no items the result is 0.
            const int EXPAND_WIDTH = 10;
            int longestWidth = 0;
            for (int i = 0; i < items.Length; ++i) {
                ListViewItem item = items[i];
                SizeF size = calculator.CalcTextSize(item.SubItems[columnIdx].Text);
                if (size.Width + EXPAND_WIDTH > longestWidth)
                    longestWidth = ((int)size.Width) + EXPAND_WIDTH;
            }
            return longestWidth;
        }

        /// <summary>
        /// The neighbours are the columns right of the target, or left of it for the last column.
        /// Example: width 100, MinSize 20, and unlocked neighbours 150 (MinSize 50) and 80 (MinSize
        /// 30), which can give up 150, let the column reach 250. Text needing 180 sets it to 180,
        /// diff is 80, and the neighbours, totalling 230, are laid out into 150.
        /// </summary>
        private static void ResizeColumn(int columnIdx, ExtColumnHeader[] columns, int longestTextWidth)
        {
            ExtColumnHeader calculatedColumn = columns[columnIdx];
            ListEnumerator columnsEnumerator = CreateEnumerator(columnIdx, columns);
            // MaxExpand walks the fresh enumerator without Reset, so it must run before
            // OverallWidth moves it.
            int maxPossibleColumnWidth = calculatedColumn.Width + MaxExpand(columnsEnumerator);
            int calculatedWidth = Math.Max(calculatedColumn.MinSize, Math.Min(maxPossibleColumnWidth, longestTextWidth));
            int diff = calculatedWidth - calculatedColumn.Width;
            int totalWidth = OverallWidth(columnsEnumerator);
            int desiredWidth = totalWidth - diff;
            // A calculated width of 0 or less skips rearranging the neighbours, but the column is
            // still assigned that width.
            if (calculatedWidth > 0) {
                AdjustColumnsWidthInt(desiredWidth, columnsEnumerator);
            }
            calculatedColumn.Width = calculatedWidth;
        }

        /// <summary>
        /// Includes locked neighbours; AdjustColumnsWidthInt subtracts them again before the
        /// layout.
        /// </summary>
        private static int OverallWidth(ListEnumerator enumerator)
        {
            enumerator.Reset();
            int totalWidth = 0;
            while (enumerator.MoveNext()) {
                ExtColumnHeader currentColumn = (ExtColumnHeader)enumerator.Current;
                totalWidth += currentColumn.Width;
            }
            return totalWidth;
        }

        /// <summary>
        /// Sums how far each unlocked neighbour can shrink before reaching its MinSize.
        /// </summary>
        private static int MaxExpand(System.Collections.IEnumerator columnsEnumerator)
        {
            int overallExpand = 0;
            while (columnsEnumerator.MoveNext()) {
                ExtColumnHeader currentColumn = (ExtColumnHeader)columnsEnumerator.Current;
                if (!currentColumn.LockSize) {
                    overallExpand += currentColumn.Width - currentColumn.MinSize;
                }
            }
            return overallExpand;
        }

        /// <summary>
        /// Reverse from columnIdx - 1 yields columnIdx - 1 down to 0; for a single column that
        /// range is empty, so the column can shrink but never grow past its current width.
        /// </summary>
        private static ListEnumerator CreateEnumerator(int columnIdx, ExtColumnHeader[] columns)
        {
            ListEnumerator columnsEnumerator;
            if (columnIdx != columns.Length - 1)
                columnsEnumerator = ListEnumerator.Forward(columns, columnIdx + 1);
            else
                columnsEnumerator = ListEnumerator.Reverse(columns, columnIdx - 1);
            return columnsEnumerator;
        }

#endregion
    }
}
