/*
 * Opens a WinForms ContextMenu through the native popup API and turns the chosen native command id
 * back into its MenuItem. Both public entry points rebuild a map from native id to MenuItem by
 * asking the native menu for the id at each position. ShowPopupMenu waits for the user's choice
 * and clicks the item itself. GetSelectedMenuItem resolves the item from a WM_COMMAND message that
 * a window has already received.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NORSALIO.Common.Platform
{
    /// <summary>
    /// Shows a context menu through the native API and maps the chosen command back to its menu item
    /// </summary>
    public class ContextMnuUtil
    {
        private const int WM_COMMAND = 0x0111;
        /// <summary>
        /// Makes TrackPopupMenu return the chosen item's id instead of posting a WM_COMMAND, so the
        /// caller can act on it directly.
        /// </summary>
        private const int TPM_RETURNCMD = 0x0100;

        [DllImport("User32", EntryPoint = "GetMenuItemID", CharSet = CharSet.Auto)]
        private static extern int GetMenuItemID(IntPtr hMenu, int nPos);
        [DllImport("User32", EntryPoint = "TrackPopupMenu", CharSet = CharSet.Auto)]
        private static extern int TrackPopupMenu(IntPtr hMenu, int uFlags, int x, int y, int nReserved, IntPtr hWnd, IntPtr prcRect);
        [DllImport("User32", EntryPoint = "ClientToScreen", CharSet = CharSet.Auto)]
        private static extern bool ClientToScreen(IntPtr hWnd, ref Point lpPoint);

        /// <summary>
        /// p is in wndHandle's client coordinates and is turned into screen coordinates before the
        /// menu opens; a cancelled menu returns 0, which has no entry in the map, so nothing is
        /// clicked.
        /// </summary>
        public static void ShowPopupMenu(Point p, IntPtr wndHandle, ContextMenu mnu)
        {
            IDictionary items = FillMenuCodeToMenuItemMap(mnu);
            ClientToScreen(wndHandle, ref p);
            int command = TrackPopupMenu(mnu.Handle, TPM_RETURNCMD, p.X, p.Y, 0, wndHandle, IntPtr.Zero);
            MenuItem item = (MenuItem)items[command];
            if (item != null)
                item.PerformClick();
        }

        private static IDictionary FillMenuCodeToMenuItemMap(ContextMenu mnu)
        {
            IDictionary items = new Hashtable();
            int position = 0;
            foreach (MenuItem item in mnu.MenuItems)
            {
                if (item.Visible)
                {
                    // The position advances only for visible items: with items A (hidden), B and
                    // C, B is looked up at position 0 and C at position 1.
                    int id = GetMenuItemID(mnu.Handle, position++);
                    items[id] = item;
                }
            }
            return items;
        }

        public static MenuItem GetSelectedMenuItem(Message msg, ContextMenu mnu)
        {
            if (msg.Msg == WM_COMMAND)
            {
                int wParam = (int)msg.WParam;
                // The high word of wParam is the source of the command, and only a source of 0 is
                // looked up.
                int source = (int)((wParam & 0xFFFF0000L) >> 16);
                if (source == 0)
                {
                    // The low word holds the command id, which is matched against a freshly built
                    // map of the menu.
                    int id = wParam & 0xFFFF;
                    IDictionary items = FillMenuCodeToMenuItemMap(mnu);
                    return (MenuItem)items[id];
                }
            }
            return null;
        }
    }
}
