/*
 * Subclasses a list view's header window to show a tooltip per column through one reused
 * CustomToolTip. Init attaches to the header handle and follows list resizes. Mouse moves hit-test
 * the header and change the balloon text only when the pointer reaches another column, and leaving
 * the header clears the text. Header double-clicks are swallowed, and Dispose undoes the
 * subscription and releases the handle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Platform;

namespace NORSALIO.Common.GUI.ExtListView
{
    /// <summary>
    /// This class shows tooltips for columns in a list's header protecting its eyes from ugly tooltipping windows.
    /// </summary>
    public class HeaderToolTip : NativeWindow
    {
        #region Construction and initialization


        /// <summary>
        /// Must run before any header message arrives, since the handlers read list and Handle.
        /// </summary>
        public void Init(ExtListView list)
        {
            this.list = list;
            IntPtr hwnd = Win32.GetHeaderHwnd(list);
            AssignHandle(hwnd);
            list.Resize += ToolTipResize;
        }

        #endregion

        #region Internal service of a NativeWindow
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg) {

            case Win32.WM_MOUSEMOVE:
                ProcessMouseMove(m);
                // Mouse moves and leaves still reach the header's default processing after the
                // tooltip is updated.
                DefWndProc(ref m);
                break;

            case Win32.WM_MOUSELEAVE:
                ProcessMouseLeave();
                DefWndProc(ref m);
                break;

            case Win32.WM_LBUTTONDBLCLK:
                // The message is not passed on to DefWndProc or base.WndProc, so the header's own
                // double-click handling never runs.
                ProcessDblClick(ref m);
                break;

            default:
                base.WndProc(ref m);
                break;
            }
        }

        private void ProcessDblClick(ref Message m)
        {
            m.Result = new IntPtr(1); // pretending doubleclick occured on non header control
        }

        private bool IsHeaderBorderClicked(int columnIdx, int x)
        {
            Rectangle rect = new Rectangle();
            int result = Win32.SendMessage(Handle, Win32.HDM_GETITEMRECT, columnIdx, ref rect);
            if (result != 0)
                return (x < 10 || Math.Abs(x - rect.Width) < 10);
            return false;
        }

        private void ProcessMouseLeave()
        {
            SetTooltip("");
        }

        private void ProcessMouseMove(Message m)
        {
            int col = ExtListViewUtil.ColumnAtPosition(Handle, Win32.GetPoint(m));
            // currentColumn caches the last column shown, so moving within one column keeps the
            // tooltip; a miss (-1) leaves the previous text.
            if (col != -1 && col != currentColumn) {
                currentColumn = col;
                SetTooltip(GetColumnToolTip(currentColumn));
            }
        }

#endregion

        #region Client interface

        private const int WM_ERASEBKGND = 0x0014;

        public void Invalidate()
        {
            Win32.SendMessage(Handle, WM_ERASEBKGND, 0, 0);
        }

        private void ToolTipResize(object sender, EventArgs e)
        {
            toolTip.ControlResize(Handle);
        }

        private void SetTooltip(string tooltip)
        {
            toolTip.SetBalloonText(Handle, tooltip);
        }

        private string GetColumnToolTip(int columnIdx)
        {
            ExtColumnHeader[] extColumns = list.ExtColumns;
            if (columnIdx == -1 || columnIdx == 0 || columnIdx >= extColumns.Length) // zero column shows no tooltip
                return "";
            return extColumns[columnIdx].ToolTipText;
        }

        public void Dispose()
        {
            // list is null when Init never ran; the tooltip is still disposed and the handle
            // released, so the header stops routing messages here.
            if (list != null) {
                list.Resize -= ToolTipResize;
            }
            toolTip.Dispose();
            ReleaseHandle();
        }

#endregion

        #region Private data

        // Tooltip window is reused to avoid memory allocation and garbage collection. 
        private CustomToolTip toolTip = new CustomToolTip();
        private ExtListViewUtil util = new ExtListViewUtil();
        private ExtListView list;
        /// <summary>
        /// -1 means nothing has been shown yet, so the first hit on any column sets a tooltip.
        /// </summary>
        private int currentColumn = -1;

        #endregion
    }
}
