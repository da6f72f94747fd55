/*
 * Moves a single list view item by sending the native set-item-position message to its list view,
 * logging and swallowing any failure.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Platform;

namespace NORSALIO.Common.GUI
{
    /// <summary>
    /// Util functions for list view
    /// </summary>
    class DotNetListViewItemUtil
    {
        public static void Move(ListViewItem item, int left, int top) {
            try {
                Point location = new Point();
                // A negative coordinate keeps the item's current edge on that axis.
                location.X = left < 0 ? item.Bounds.Left : left;
                location.Y = top < 0 ? item.Bounds.Top : top;
                log.Debug("Move item to: " + location);
                // The point is packed with y in the high 16 bits and x in the low 16; example: x
                // 70 and y 19 give (19 << 16) | 70.
                NORSALIO.Platform.Win32.SendMessage(item.ListView.Handle, (int)ListViewMessages.LVM_SETITEMPOSITION, item.Index, (location.Y << 16) | location.X);
            }
            catch (Exception ex) {
                log.Info("Error moving ListView item", ex);
            }
        }

        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(DotNetListViewItemUtil));
    } 
}
