/*
 * A ListView that applies column sizing rules, can autosize columns and paints a message when it
 * has no items. WndProc sends WM_NOTIFY messages to the header-drag handling while updates are
 * unlocked, and sends all other messages to the plain path. A begin-drag records the view and
 * column widths and refuses locked or last columns. An end-drag restores the old width when the
 * new one is too long or out of range, and otherwise refits the columns to its right. Size changes
 * and refits are deferred through a one-shot timer that runs ExtListViewUtil inside UpdateLock,
 * and that lock also switches off notify dispatch so the control's own width changes skip the drag
 * rules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common.Utils;
using NORSALIO.Platform;
using log4net;

namespace NORSALIO.Common.GUI.ExtListView
{
    public class ExtListView : DoubleBufferedListView, IExtListView
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ExtListView));

        /// <summary>
        /// Pixels reserved at the right edge and subtracted from the width before columns are
        /// checked or fitted; a 400-pixel view leaves 379.
        /// </summary>
        private const int RIGHT_MARGIN = 21;

        /// <summary>
        /// True while the empty-list message is painted on the client area, so a resize or the next
        /// erase knows to repaint it.
        /// </summary>
        private bool emptyMessagePresents = false;
        private string emptyMessage = "There are no items to show in this view";
        private int descendingSortingIconIndex = 0;
        private int ascendingSortingIconIndex = 0;

        /// <summary>
        /// Last width that OnSizeChanged sent to autosizing; further size events at that same width
        /// are ignored.
        /// </summary>
        private int prevWidth = 0;
        private ExtListViewUtil util = new ExtListViewUtil();
        private bool autosizeColumns;
        private HeaderToolTip headerToolTip;
        private IListViewItemToolTip itemToolTip;
        /// <summary>
        /// Set while an end-of-drag notification is handled, so size changes it causes skip
        /// OnSizeChanged entirely.
        /// </summary>
        private bool userResizingColumns = false;

        /// <summary>
        /// Each AdjustColumns call starts this 150 ms timer, and the fields below are overwritten
        /// each time, so only the latest columns and width are applied when it fires.
        /// </summary>
        private NORSALIO.Common.Utils.OneShotTimer resizeTimer;
        /// <summary>
        /// True during RemoveItems, which suppresses SelectedIndexChanged for the whole batch; no
        /// event is raised afterwards in place of the skipped ones.
        /// </summary>
        private bool removing = false;
        /// <summary>
        /// Pending arguments for OnResizeTimer; width already has RIGHT_MARGIN subtracted.
        /// </summary>
        private ExtColumnHeader[] columns;
        private int width;

        /// <summary>
        /// Cleared by LockListViewUpdates, so WM_NOTIFY takes the plain path and no drag rules run
        /// while updates are locked.
        /// </summary>
        private bool dispatchNotifyMessages = true;

        /// <summary>
        /// Captured at begin-drag: the end-drag check measures against the view width, and a
        /// rejection restores the column width; -1 means no drag is recorded.
        /// </summary>
        private int lvWidthBeforeDragging = -1;
        private int draggingColumnWidth = 0;

        public ExtListView()
        {
            resizeTimer = new NORSALIO.Common.Utils.OneShotTimer(150);
            resizeTimer.Tick += this.OnResizeTimer;

            headerToolTip = new HeaderToolTip();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            headerToolTip.Init(this);
        }

        #region Sorting

        public int DescendingSortingIconIndex
        {
            get { return descendingSortingIconIndex; }
            set { descendingSortingIconIndex = value; }
        }

        public int AscendingSortingIconIndex
        {
            get { return ascendingSortingIconIndex; }
            set { ascendingSortingIconIndex = value; }
        }

        #endregion

        #region IListView

        /// <summary>
        /// Appends after any existing columns, such as the hidden first column added by
        /// CreateColumns.
        /// </summary>
        public void AddColumns(List<ExtColumnHeader> headers)
        {
            Columns.AddRange(headers.ToArray());
        }

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void RemoveItem(IconedListViewItem item)
        {
            // Each removal takes its own update lock, so a batch calls BeginUpdate and EndUpdate
            // once per item.
            using (UpdateLock)
            {
                base.Items.Remove(item);
            }
        }

        /// <summary>
        /// The finally block clears the flag even if a removal throws, so later selection events
        /// are not lost.
        /// </summary>
        public void RemoveItems(IList<IconedListViewItem> items)
        {
            try
            {
                removing = true;
                foreach (IconedListViewItem item in items)
                {
                    RemoveItem(item);
                }
            }
            finally
            {
                removing = false;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.ListView.SelectedIndexChanged"></see> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> that contains the event data.</param>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!removing)
                base.OnSelectedIndexChanged(e);
        }

        public bool Empty
        {
            get { return base.Items.Count == 0; }
        }

        public new IconedListViewItem[] Items
        {
            // Builds an array from the base collection on each call, casting every item to
            // IconedListViewItem.
            get { return CastTo<IconedListViewItem>.From(base.Items).ToArray(); }
        }

        /// <summary>
        /// Linear scan in display order that returns the first match or null; the typed foreach
        /// casts each item, so an item of another type throws InvalidCastException.
        /// </summary>
        public IconedListViewItem FindItem(Predicate<IconedListViewItem> predicate)
        {
            foreach (IconedListViewItem item in base.Items)
            {
                if (predicate(item))
                {
                    return item;
                }
            }
            return null;
        }

        public int SelectedCount
        {
            get { return base.SelectedItems.Count; }
        }

        public new IconedListViewItem[] SelectedItems
        {
            get { return CastTo<IconedListViewItem>.From(base.SelectedItems).ToArray(); }
        }

        public new IconedListViewItem FocusedItem
        {
            // The explicit cast gives null when no item has focus.
            get { return (IconedListViewItem)base.FocusedItem; }
        }

        /// <summary>
        /// Items go in with one AddRange call, and then each item's icons are refreshed in list
        /// order once it belongs to this control.
        /// </summary>
        public void AddItems(List<IconedListViewItem> items)
        {
            base.Items.AddRange(items.ToArray());
            items.ForEach(item => { item.RefreshIcons(); });
        }

        public void InsertItem(int index, IconedListViewItem item)
        {
            base.Items.Insert(index, item);
            item.RefreshIcons();
        }

        public IImageListAdapter ImageList
        {
            // Wraps SmallImageList only, so the adapter reflects the small-icon list and not any
            // large one.
            get { return DotNetImageList.Adapt(SmallImageList); }
        }

        #endregion

        #region IExtListView

        /// <summary>
        /// Gets or sets the message that is displayed when there are no items in list view 
        /// </summary>
        public string EmptyMessage
        {
            get { return emptyMessage; }
            set
            {
                emptyMessage = value;
                // Repaints so the new text shows if the list is currently empty.
                Invalidate();
            }
        }

        public ExtColumnHeader[] ExtColumns
        {
            // Includes the hidden zero-width column at index 0 from CreateColumns, so its indexes
            // match Columns and the iItem of header notifications.
            get { return CastTo<ExtColumnHeader>.From(Columns).ToArray(); }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            try
            {
                base.OnHandleCreated(e);
                // Sets an extended style with mask and value 2 once the handle exists; any failure
                // is logged and not rethrown.
                Win32.SendMessage(Handle, Win32.LVM_SETEXTENDEDLISTVIEWSTYLE, 2, 2);
            }
            catch (Exception exc)
            {
                log.Error("Error on HandleCreated", exc);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            try
            {
                // The message is centred on Width, so a resize must repaint it at the new
                // position.
                if (emptyMessagePresents)
                {
                    Invalidate();
                }
                base.OnResize(e);
            }
            catch (Exception exc)
            {
                log.Error("Error on Resize", exc);
            }
        }

        #endregion

        #region Messages handling

        protected override void WndProc(ref Message m)
        {
            try
            {
                // Every message goes through this try block: exceptions from either path,
                // including base handling, are logged at debug level and not rethrown.
                if (m.Msg == Win32.WM_NOTIFY && dispatchNotifyMessages)
                {
                    DispatchNotifyMessage(ref m);
                }
                else
                {
                    DispatchNotNotifyMessage(ref m);
                }
            }
            catch (Exception ex)
            {
                log.Debug("Error in ExtListView WndProc", ex);
            }
        }

        private void DispatchNotNotifyMessage(ref Message m)
        {
            // With Ctrl held, a WM_KEYDOWN gets Result 1 before base handling, and base.WndProc
            // still runs afterwards.
            if (Win32.WM_KEYDOWN == m.Msg)
            {
                if (Keyboard.CtrlPressed)
                {
                    m.Result = new IntPtr(1);
                }
            }
            base.WndProc(ref m);
            // These checks run after base handling, so the empty message is drawn on top of the
            // background just erased.
            switch (m.Msg)
            {
                case Win32.WM_ERASEBKGND:
                    DrawEmptyMessageIfNeed();
                    break;
                // Clearing every item draws the message at once instead of waiting for the next
                // erase.
                case Win32.LVM_DELETEALLITEMS:
                    emptyMessagePresents = false;
                    DrawEmptyMessage();
                    break;
                case Win32.LVM_GETHEADER:
                    Invalidate();
                    break;
            }
        }

        private void DispatchNotifyMessage(ref Message m)
        {
            try
            {
                //Code below check events generated by ListView on end dragging of colummns (change of columns size)
                //and applies size range for columns 
                var hdr = Win32.NMHdr(m);

                // Only header begin-drag and end-drag notifications that carry a non-null item
                // pointer are inspected; every other notification goes straight to base handling.
                if (Win32.IsColumnBeginDrag(hdr) || Win32.IsColumnEndDrag(hdr))
                {
                    var nmheader = Win32.NMHeader(m);
                    if (nmheader.pitem != IntPtr.Zero)
                    {
                        var item = Win32.HDItem(nmheader);

                        // A refused begin-drag returns before base.WndProc, so the header never
                        // starts the drag.
                        if (ProcessColumnLock(ref m, nmheader))
                            return;

                        var columns = ExtColumns;
                        if (Win32.IsColumnBeginDrag(hdr))
                        {
                            lvWidthBeforeDragging = this.Width;
                            // nmheader.iItem indexes ExtColumns directly because that array
                            // follows Columns order.
                            draggingColumnWidth = columns[nmheader.iItem].Width;
                        }

                        if (Win32.IsColumnEndDrag(hdr))
                        {
                            try
                            {
                                userResizingColumns = true;

                                // Rejected when the new width cxy would make the columns exceed
                                // the pre-drag view width minus RIGHT_MARGIN (a 500-pixel view
                                // checks against 479), or when ExtListViewUtil reports a min/max
                                // violation; the rejection returns before base.WndProc, so the
                                // dragged width is never applied.
                                if (ExtListViewUtil.IsColumnTooLong(columns, lvWidthBeforeDragging - RIGHT_MARGIN, nmheader.iItem, item.cxy) || ExtListViewUtil.IsMinMaxConstaintViolated(nmheader, item, columns))
                                {
                                    columns[nmheader.iItem].Width = draggingColumnWidth; //возвращаем размер который был до draggingа
                                    m.Result = new IntPtr(1);//выставляем что обработан
                                    // This return also skips resetting lvWidthBeforeDragging; the
                                    // next begin-drag overwrites it.
                                    return;
                                }
                                ProcessColumnsResize(nmheader, item);
                            }
                            finally
                            {
                                // Reset in finally, so an exception during the refit cannot leave
                                // OnSizeChanged permanently blocked.
                                userResizingColumns = false;
                            }
                            lvWidthBeforeDragging = -1;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                log.Error("Error on dispatching notify message", exc);
            }
            // Reached for accepted drags, for unrelated notifications and after a logged
            // exception, so the control still handles the message.
            base.WndProc(ref m);
        }

        /// <summary>
        /// With autosizing on, this refits the columns right of the dragged one into the space
        /// left, using the new width carried by the notification. For example, with Width 600,
        /// columns 0 and 1 at widths 0 and 150, and column 2 dragged to 200, consumed is 350, so
        /// columns 3 onward get 250, and AdjustColumns lowers that to 229.
        /// </summary>
        private void ProcessColumnsResize(Win32.NMHEADER nmheader, Win32.HDITEM item)
        {
            if (autosizeColumns)
            {
                ExtColumnHeader[] columns = ExtColumns;

                ExtColumnHeader column = columns[nmheader.iItem];
                int consumed = 0;
                for (int i = 0; i < column.Index; i++)
                {
                    consumed += columns[i].Width;
                }
                consumed += item.cxy;

                var tail = new List<ExtColumnHeader>();
                for (int i = column.Index + 1; i < columns.Length; i++)
                {
                    tail.Add(columns[i]);
                }

                AdjustColumns(tail.ToArray(), Width - consumed);
            }
        }

        /// <summary>
        /// Refuses the begin-drag of a LockSize column or of the last column by setting Result 1
        /// and returning true; end-drag notifications always return false here. The hidden first
        /// column from CreateColumns is locked, so it cannot be dragged open.
        /// </summary>
        private bool ProcessColumnLock(ref Message m, Win32.NMHEADER nmheader)
        {
            if (Win32.IsColumnBeginDrag(nmheader.hdr))
            {
                ExtColumnHeader column = (ExtColumnHeader)Columns[nmheader.iItem];
                if (column.LockSize || column.Index == Columns.Count - 1)
                {
                    //область попавших условий считаем обработанной, и ColumnHeaderHeader не сдвигается
                    //возможность сдвигания этого хэдера можно получить только сдвинув следующий за ним.
                    m.Result = new IntPtr(1);
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region AutsizeColumns

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.SizeChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Returning here also skips base.OnSizeChanged, so no SizeChanged event is raised for
            // size changes caused by an accepted header drag.
            if (userResizingColumns)
            {
                return;
            }
            base.OnSizeChanged(e);
            // A width of zero or less is ignored, and prevWidth stops repeated fits at the same
            // width.
            if (autosizeColumns && Width > 0)
            {
                int width = this.Width;
                if (prevWidth == width)
                {
                    return;
                }
                prevWidth = width;
                AdjustColumns(ExtColumns, width);
            }
        }

        /// <summary>
        /// Refits all columns to the current Width; like the private overload, it is deferred
        /// through the timer and does nothing before the handle exists.
        /// </summary>
        public void AdjustColumns()
        {
            AdjustColumns(ExtColumns, Width);
        }

        private void AdjustColumns(ExtColumnHeader[] columns, int width)
        {
            // Before the handle exists the request is dropped, not queued; because OnSizeChanged
            // has already stored prevWidth, a later size event at the same width will not retry
            // it.
            if (IsHandleCreated)
            {
                //ItemsContainer building and column adjusting is time consuming work
                //we peridoically cancel and restart task
                this.width = width - RIGHT_MARGIN;
                this.columns = columns;
                resizeTimer.Start();
            }
        }

        /// <summary>
        /// called from timer 
        /// </summary>
        private void OnResizeTimer()
        {
            // Applies the latest stored columns and width inside an update lock, so the width
            // changes skip the drag rules; the header tooltip is invalidated even if fitting
            // throws.
            try
            {
                using (UpdateLock)
                {
                    util.AdjustColumnsWidth(columns, width);
                }
            }
            finally
            {
                headerToolTip.Invalidate();
            }
        }

        #endregion

        #region Locking list view updates

        /// <summary>
        /// Each get starts a new lock at once, calling BeginUpdate and clearing notify dispatch, so
        /// it belongs in a using block that ends it. dispatchNotifyMessages is a single flag, so
        /// the first Dispose of nested locks turns notify handling back on.
        /// </summary>
        public IDisposable UpdateLock
        {
            get { return new LockUpdate(this); }
        }

        private class LockUpdate : IDisposable
        {
            private ExtListView view;

            public LockUpdate(ExtListView view)
            {
                this.view = view;
                view.LockListViewUpdates();
            }

            public void Dispose()
            {
                view.UnlockListViewUpdates();
            }
        }

        /// <summary>
        /// Must be paired with UnlockListViewUpdates, which restores WM_NOTIFY handling along with
        /// EndUpdate.
        /// </summary>
        public void LockListViewUpdates()
        {
            BeginUpdate();
            dispatchNotifyMessages = false;
        }

        public void UnlockListViewUpdates()
        {
            EndUpdate();
            dispatchNotifyMessages = true;
        }

        #endregion

        #region Miscellaneous

        public void RemoveItem(int index)
        {
            // An index out of range throws from the indexer before the null check is reached.
            IconedListViewItem item = (IconedListViewItem)base.Items[index];
            if (item != null)
            {
                RemoveItem(item);
            }
        }

        public void ClearItems()
        {
            // Clears directly, without the update lock that RemoveItem takes.
            base.Items.Clear();
        }

        public IconedListViewItem GetItem(int index)
        {
            return (IconedListViewItem)base.Items[index];
        }

        public bool AutosizeColumns
        {
            get { return autosizeColumns; }
            set { autosizeColumns = value; }
        }

        /// <summary>
        /// Draws only when the list is empty and no message is showing. If items exist and the
        /// message was shown, it invalidates once so the next paint erases it. While the list is
        /// empty and the message is already drawn, an erase takes the else branch and clears the
        /// flag, so the following erase draws it again.
        /// </summary>
        private void DrawEmptyMessageIfNeed()
        {
            if (base.Items.Count == 0 && !emptyMessagePresents)
            {
                DrawEmptyMessage();
            }
            else
            {
                if (emptyMessagePresents)
                {
                    Invalidate();
                }
                emptyMessagePresents = false;
            }
        }

        /// <summary>
        /// Centres the text horizontally at a fixed y of 30: a Width of 400 and a text width of 220
        /// give x = (400 - 220) / 2 = 90. It draws straight onto a CreateGraphics surface, so the
        /// next erase removes it and DrawEmptyMessageIfNeed paints it again.
        /// </summary>
        private void DrawEmptyMessage()
        {
            using (Graphics gr = CreateGraphics())
            {
                emptyMessagePresents = true;
                int x = (int)Width;
                Size stringSize = gr.MeasureString(emptyMessage, Font).ToSize();
                x -= stringSize.Width;
                x /= 2;
                gr.DrawString(emptyMessage, Font, SystemBrushes.ControlText, x, 30);
            }
        }

        /// <summary>
        /// The tooltips and timer are released only when disposing; base.Dispose is skipped when
        /// this is called from a thread other than the control's.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                headerToolTip.Dispose();
                RemoveItemToolTip();
                resizeTimer.Dispose();
            }
            if (!InvokeRequired)
            {
                base.Dispose(disposing);
            }
        }

        private void RemoveItemToolTip()
        {
            if (itemToolTip != null)
            {
                itemToolTip.Dispose();
                itemToolTip = null;
            }
        }

        /// <summary>
        /// Setting a value disposes the current tooltip before storing the new one and calling Init
        /// on it; null only removes the current one.
        /// </summary>
        public IListViewItemToolTip ItemToolTip
        {
            get { return itemToolTip; }
            set
            {
                RemoveItemToolTip();
                if (value == null)
                    return;
                itemToolTip = value;
                itemToolTip.Init(this);
            }
        }

        /// <summary>
        /// Rebuilds every column: an untitled, zero-width, size-locked column at index 0, then one
        /// column per description in order, so description i ends up at column index i + 1.
        /// </summary>
        public void CreateColumns(IList<LvColumnDescription> descriptions)
        {
            Columns.Clear();

            //First hidden column
            ExtColumnHeader hiddenColumn = new ExtColumnHeader();
            hiddenColumn.Width = 0;
            hiddenColumn.LockSize = true;
            hiddenColumn.Text = string.Empty;
            Columns.Add(hiddenColumn);

            List<ExtColumnHeader> columns = new List<ExtColumnHeader>(descriptions.Count);
            foreach (LvColumnDescription columnDesc in descriptions)
            {
                ExtColumnHeader column = ExtListViewUtil.CreateColumn(columnDesc);
                columns.Add(column);
            }
            AddColumns(columns);
        }

        #endregion

        #region IExtListView

        /// <summary>
        /// The explicit IExtListView members below forward to the inherited ListView and Control
        /// members of the same name.
        /// </summary>
        void IExtListView.BeginUpdate()
        {
            BeginUpdate();
        }

        void IExtListView.EndUpdate()
        {
            EndUpdate();
        }

        void IExtListView.Sort()
        {
            Sort();
        }

        bool IExtListView.Focus()
        {
            return Focus();
        }

        ListViewItem IExtListView.GetItemAt(int x, int y)
        {
            return base.GetItemAt(x, y);
        }

        Point IExtListView.PointToClient(Point p)
        {
            return PointToClient(p);
        }

        int IExtListView.Width
        {
            get
            {
                return Width;
            }
            set
            {
                Width = value;
            }
        }

        int IExtListView.Height
        {
            get
            {
                return Height;
            }
            set
            {
                Height = value;
            }
        }

        IComparer IExtListView.ListViewItemSorter
        {
            get
            {
                return base.ListViewItemSorter;
            }
            set
            {
                base.ListViewItemSorter = value;
            }
        }

        /// <summary>
        /// Interface events subscribe directly to the base control's events, so handlers receive
        /// this control as sender.
        /// </summary>
        event EventHandler IExtListView.HandleCreated
        {
            add
            {
                base.HandleCreated += value;
            }
            remove
            {
                base.HandleCreated -= value;
            }
        }

        event EventHandler IExtListView.SelectedIndexChanged
        {
            add
            {
                base.SelectedIndexChanged += value;
            }
            remove
            {
                base.SelectedIndexChanged -= value;
            }
        }

        event EventHandler IExtListView.SizeChanged
        {
            add
            {
                base.SizeChanged += value;
            }
            remove
            {
                base.SizeChanged -= value;
            }
        }

        event EventHandler IExtListView.ItemActivate
        {
            add
            {
                base.ItemActivate += value;
            }
            remove
            {
                base.ItemActivate -= value;
            }
        }

        event KeyEventHandler IExtListView.KeyDown
        {
            add
            {
                base.KeyDown += value;
            }
            remove
            {
                base.KeyDown -= value;
            }
        }

        event MouseEventHandler IExtListView.MouseMove
        {
            add
            {
                base.MouseMove += value;
            }
            remove
            {
                base.MouseMove -= value;
            }
        }

        #endregion
    }
}
