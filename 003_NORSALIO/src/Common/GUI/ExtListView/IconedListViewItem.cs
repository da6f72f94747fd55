/*
 * Gives list view sub-items their own icons by sending LVM_SETITEM messages with an image index
 * straight to the native list control. Indexes are kept in subItemIcons so they can be sent again.
 * SetSubItemIconIndex sends and records an index, and RefreshIcons replays every recorded one. The
 * parent's HandleCreated event triggers a replay when the native control is created. Messages are
 * sent only while the item belongs to a ListView.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections;

namespace NORSALIO.Common.GUI.ExtListView
{
    /// <summary>
    /// List view item which is able to display sub-item icons which are not supported in .NET's item.
    /// </summary>
    public class IconedListViewItem : ListViewItem
    {
        #region LVITEM constants
        
        private const int LVIF_IMAGE = 0x0002;
        private const int LVIF_INDENT = 0x0010;

        private const int LVM_FIRST = 0x1000;
        private const int LVM_SETITEMA = ( LVM_FIRST + 6 );

        #endregion

        #region LVITEM structure

        /// <summary>
        /// Sequential layout keeps the fields in the order of the native LVITEM structure when it
        /// is marshaled by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
        private struct LVITEM
        {
            public int  mask; 
               public int  iItem; 
               public int  iSubItem; 
               public int  state; 
               public int  stateMask; 
            public IntPtr pszText; 
               public int  cchTextMax; 
               public int  iImage; 
               public IntPtr  lParam; 
               public int  iIndent; 
               public int  iGroupId;
               public int  cColumns;
            public IntPtr puColumns;
        } 
        
        #endregion

        [DllImport("User32.dll", CharSet=CharSet.Auto)]
        private static extern int SendMessage(IntPtr hwnd, uint msg, uint wParam, 
            ref LVITEM lParam); 
                    
        /// <summary>
        /// Maps a sub-item index to its icon index, both boxed ints.
        /// </summary>
        private IDictionary subItemIcons = new Hashtable();

        #region Construction

        public IconedListViewItem(IExtListView parent)
        {
            // The handler holds the item only weakly, so the parent's event does not keep it
            // alive; once the item is collected, the next HandleCreated unsubscribes the handler.
            WeakReference weakSelf = new WeakReference(this);
            // Declared before it is assigned, so the anonymous method can remove itself from the
            // event.
            EventHandler handler = null;
            handler = delegate(object sender, EventArgs e) {
                IconedListViewItem item = (IconedListViewItem)weakSelf.Target;
                if (item == null) {
                    parent.HandleCreated -= handler;
                }
                else {
                    item.OnParentHandleCreated(sender, e);
                }
            };
            parent.HandleCreated += handler;
        }

        /// <summary>
        /// Hooks no parent, so recorded icons are resent only by an explicit RefreshIcons call.
        /// </summary>
        public IconedListViewItem() :
            base()
        {
        }
        private void OnParentHandleCreated(object sender, EventArgs e)
        {
            RefreshIcons();
        }

        #endregion

        #region Public interface

        public void RefreshIcons()
        {
            foreach (DictionaryEntry entry in subItemIcons) {
                RefreshSubItemIcon((int)entry.Key, (int)entry.Value);
            }
        }

        public int GetSubItemIconIndex(int subItemIdx)
        {
            // A sub-item with no recorded icon yields -1.
            if (subItemIcons[subItemIdx] != null) {
                return (int)subItemIcons[subItemIdx];
            }
            return -1;
        }

        public void SetSubItemIconIndex(int subItemIdx, int iconIdx)
        {
            // Sent before it is recorded; if the item is not yet in a ListView, the send is
            // skipped and only the record remains for RefreshIcons.
            RefreshSubItemIcon(subItemIdx, iconIdx);
            if (subItemIcons[subItemIdx] != null) {
                subItemIcons[subItemIdx] = iconIdx;
            }
            else {
                subItemIcons.Add(subItemIdx, iconIdx);
            }
        }


        private void RefreshSubItemIcon(int subItemIdx, int iconIdx)
        {
            if (ListView != null) {
                LVITEM lvitem = new LVITEM();
                lvitem.mask = LVIF_IMAGE;
                lvitem.iItem = Index;
                lvitem.iSubItem = subItemIdx;
                lvitem.iImage = iconIdx;
                // Sub-item 0 also sets LVIF_INDENT, so the native item's indent is applied as 0.
                if (subItemIdx == 0) {
                    lvitem.mask = lvitem.mask | LVIF_INDENT;
                    lvitem.iIndent = 0;
                }
                lvitem.cchTextMax = 0;
                lvitem.cColumns = 0;
                lvitem.iGroupId = 0;
                lvitem.iIndent = 0;
                
                lvitem.pszText = IntPtr.Zero;
                lvitem.lParam = IntPtr.Zero;
                lvitem.puColumns = IntPtr.Zero;

                lvitem.state = 0;
                lvitem.stateMask = 0;

                // Index is the item's current row in its ListView, so the message targets that
                // row.
                SendMessage(ListView.Handle, LVM_SETITEMA, 0, ref lvitem);
            }
        }

        #endregion

    }
}
