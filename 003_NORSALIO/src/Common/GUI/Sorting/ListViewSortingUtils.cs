/*
 * Draws sort arrows in ListView column headers based on the composite comparer's state. An
 * eligible column gets the ascending or descending image when it has an active comparer and loses
 * its image otherwise. The image is shown by setting format flags on the native header control
 * through header messages.
 */
using NORSALIO.Platform;
using System;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI.Sorting
{
    public class ListViewSortingUtils
    {

        public static void SetSortingIcons(ICompositeComparer comparer, ListView view, int ascIconIdx, int descIconIdx)
        {
            foreach (ColumnHeader header in view.Columns) {
                if (CanSetSortingIcon(header, ascIconIdx, descIconIdx)) {
                    ITwoWayComparer comparerForColumn = comparer.GetComparer(header.Index);
                    if (comparerForColumn != null) {
                        SetSortingIcon(view, header, comparerForColumn.SortOrder, ascIconIdx, descIconIdx);
                    } else {
                        ClearSortingIcon(view, header);
                    }
                }
            }
        }

        private static bool CanSetSortingIcon(ColumnHeader header, int ascIconIdx, int descIconIdx)
        {
            // Columns that carry some other image are left alone; only columns with no image or a
            // sort image are touched.
            return (header.ImageIndex == ascIconIdx || header.ImageIndex == descIconIdx || header.ImageIndex == -1);
        }

        private static void SetSortingIcon(ListView view, ColumnHeader header, SortOrder order,
                                    int ascIconIdx, int descIconIdx)
        {
            header.ImageIndex = (order == SortOrder.Ascending ? ascIconIdx : descIconIdx);

            ShowHeaderIcon(view, header, order);
        }

        private static void ClearSortingIcon(ListView view, ColumnHeader header)
        {
            header.ImageIndex = -1;
            ShowHeaderIcon(view, header, SortOrder.None);
        }

        private static void ShowHeaderIcon(ListView list, ColumnHeader header, SortOrder sortOrder)
        {
            // Gets the native header control of the list view, which is the window that owns the
            // column items.
            IntPtr hdr = Win32.SendMessage(list.Handle, Win32.LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
            Win32.HDITEM hdItem = new Win32.HDITEM();

            hdItem.mask = Win32.HDI_FORMAT;
            HorizontalAlignment align = header.TextAlign;

            // The format is rebuilt from scratch, so the alignment has to be restated. Leaving out
            // HDF_IMAGE in this rebuilt format is what removes an arrow.
            if (align == HorizontalAlignment.Left)
                hdItem.fmt = Win32.HDF_STRING | Win32.HDF_LEFT;
            else if (align == HorizontalAlignment.Center)
                hdItem.fmt = Win32.HDF_STRING | Win32.HDF_CENTER;
            else
                hdItem.fmt = Win32.HDF_STRING | Win32.HDF_RIGHT;

            if (sortOrder != SortOrder.None) {
                hdItem.mask |= Win32.HDI_IMAGE;
                // HDF_BITMAP_ON_RIGHT places the image after the caption text.
                hdItem.fmt |= Win32.HDF_IMAGE | Win32.HDF_BITMAP_ON_RIGHT;
                hdItem.iImage = header.ImageIndex;
            }

            // Set format of column (icon and alignment)
            Win32.SendMessage(
                hdr,
                Win32.HDM_SETITEMA,
                new IntPtr(header.Index),
                ref hdItem);
        }

    }
}
