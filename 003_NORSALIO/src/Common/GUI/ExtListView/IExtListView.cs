/*
 * List view contract that mirrors common ListView members. It adds item operations on
 * IconedListViewItem, sorting icon indexes, an empty-state message, column creation from
 * descriptions and lookup by predicate. It exposes the usual Windows Forms events, so callers can
 * subscribe through the interface alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;

namespace NORSALIO.Common.GUI.ExtListView
{
    /// <summary>
    /// Improved interface of ListView
    /// </summary>
    public interface IExtListView
    {
        // ListView members
        void BeginUpdate();
        void EndUpdate();        
        void Sort();        
        bool Focus();
        
        // extended mehtods
        void AddItems(List<IconedListViewItem> items);
        void InsertItem(int index, IconedListViewItem item);
        IconedListViewItem GetItem(int index);
        /// <summary>
        /// Returns a plain ListViewItem, not an IconedListViewItem as the other lookups do.
        /// PointToClient can convert a screen point before this call.
        /// </summary>
        ListViewItem GetItemAt(int x, int y);
        /// <summary>
        /// Items can be removed by index, by item, or as a list.
        /// </summary>
        void RemoveItem(int index);
        void RemoveItem(IconedListViewItem item);
        void RemoveItems(IList<IconedListViewItem> item);
        void ClearItems();
        Point PointToClient(Point p);        
        
        // standard properties
        int AscendingSortingIconIndex { get; set; }
        int DescendingSortingIconIndex { get; set; }        
        string EmptyMessage { get; set; }
        IImageListAdapter ImageList { get; }
        int Width { get; set; }
        int Height { get; set; }        
        ExtColumnHeader[] ExtColumns { get; }
        
        // extended propeties
        bool AutosizeColumns { get; set; }        
        IconedListViewItem[] SelectedItems { get; }
        IconedListViewItem FocusedItem { get; }        
        ContextMenu ContextMenu { get; set; }        
        IconedListViewItem[] Items { get; }
        IconedListViewItem FindItem(Predicate<IconedListViewItem> predicate);        
        bool Empty { get; }        
        int SelectedCount { get; }        
        /// <summary>
        /// Takes a non-generic IComparer, as ListView sorting does.
        /// </summary>
        IComparer ListViewItemSorter { get; set; }
        void CreateColumns (IList<LvColumnDescription> descriptions);

        // events        
        event EventHandler HandleCreated;
        event EventHandler SelectedIndexChanged;
        event EventHandler SizeChanged;
        event EventHandler ItemActivate;
        event KeyEventHandler KeyDown;                
        event MouseEventHandler MouseMove;
    }
}
