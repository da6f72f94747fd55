/*
 * Limits how many characters can be typed while a ListView item or TreeView node label is being
 * edited. It asks the control for its label edit box and sends that box EM_SETLIMITTEXT.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Platform;

namespace NORSALIO.Common.GUI
{
    public static class Constrain
    {
        public static void   ItemLength(ListViewItem item, int maxLength)
        {
            ApplyConstraint(maxLength, item.ListView.Handle, Win32.LVM_GETEDITCONTROL);
        }

        public static void ItemLength(TreeNode item, int maxLength)
        {
            ApplyConstraint(maxLength, item.TreeView.Handle, Win32.TVM_GETEDITCONTROL);            
        }

        private static void ApplyConstraint(int maxLength, IntPtr handle, int getEditCtlMsg)
        {
            // The edit control only exists while a label edit is in progress, so this must be
            // called during editing.
            int hwnd = Win32.SendMessage(handle, getEditCtlMsg, 0, 0);
            Win32.SendMessage(hwnd, Win32.EM_SETLIMITTEXT, maxLength, 0);
        }

    }
}
