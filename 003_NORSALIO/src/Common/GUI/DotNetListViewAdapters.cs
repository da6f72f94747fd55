/*
 * Wraps a WinForms ListView, its item collection and its items behind the adapter interfaces the
 * layout code uses to read sizes and move items. The list view adapter hands out a fresh items
 * adapter on each ListItems read. Enumerating that adapter yields an enumerator that wraps the
 * collection's own enumerator and turns each ListViewItem into an item adapter when Current is
 * read. Item adapters translate between item bounds and layout coordinates with optional scale
 * coefficients and move items through DotNetListViewItemUtil. The abstract bases let subclasses
 * choose which enumerator and item adapter get created.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;

namespace NORSALIO.Common.GUI
{
    /// <summary>
    /// Adapter collection for .NET List view items which exposes items as IListViewItemAdapter
    /// </summary>
    public abstract class DotNetListViewEnumeratorBase : System.Collections.IEnumerator
    {
        private IEnumerator en;
        IntPtr handle;

        /// <summary>
        /// Factory hook called on every Current read, receiving the handle passed to the
        /// constructor.
        /// </summary>
        protected abstract IListViewItemAdapter CreateAdapter(ListViewItem current, IntPtr handle);

        public DotNetListViewEnumeratorBase(System.Collections.IEnumerator en, IntPtr handle)
        {
            this.en = en;
            this.handle = handle;
        }

        #region IEnumerator Members

        public bool MoveNext() {
            return en.MoveNext();
        }

        public void Reset() {
            en.Reset();
        }

        public object Current
        {
            // A new adapter is built on each read, so two reads for one item give separate
            // objects. A null underlying item yields null, which LayoutItems skips.
            get {
                if(en.Current == null)
                    return null;

                return CreateAdapter((ListViewItem)en.Current, handle);
            }
        }

        #endregion
    }

    /// <summary>
    /// Adapter collection for .NET List view items which exposes items as IListViewItemAdapter
    /// </summary>
    public class DotNetListViewEnumerator: DotNetListViewEnumeratorBase
    {
        public DotNetListViewEnumerator(System.Collections.IEnumerator en, IntPtr handle)
            :base(en, handle)
        {}

        protected override IListViewItemAdapter CreateAdapter(ListViewItem current, IntPtr handle) {
            return new DotNetListViewItemAdapter(current);
        }
    }

    /// <summary>
    /// Collections adapter to .NET ListView.Items class 
    /// </summary>
    public abstract class DotNetListViewItemsAdapterBase: IListViewItemsAdapter
    {
        ListView.ListViewItemCollection items;
        IntPtr handle;

        /// <summary>
        /// Factory hook used by GetEnumerator to wrap the collection's own enumerator together with
        /// the stored handle.
        /// </summary>
        protected abstract IEnumerator CreateEnumerator(IEnumerator enumerator, IntPtr handle);

        public DotNetListViewItemsAdapterBase(ListView.ListViewItemCollection items, IntPtr handle)
        {
            this.items = items;
            this.handle = handle;
        }

        #region IListViewItemsAdapter Members

        public int Count
        {
            get {
                // Reads the live collection, so the count reflects items at the moment of the
                // call.
                return items.Count;
            }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator() {
            return CreateEnumerator(items.GetEnumerator(), handle);
        }

        #endregion
    }

    /// <summary>
    /// Collections adapter to .NET ListView.Items class 
    /// </summary>
    public class DotNetListViewItemsAdapter : DotNetListViewItemsAdapterBase
    {
        public DotNetListViewItemsAdapter(ListView.ListViewItemCollection items, IntPtr handle)
            : base(items, handle) { }

        protected override IEnumerator CreateEnumerator(IEnumerator enumerator, IntPtr handle) {
            return new DotNetListViewEnumerator(enumerator, handle);
        }
    }

    /// <summary>
    /// Adapter for .Net ListView.
    /// </summary>
    public class DotNetListViewAdapter : IListViewAdapter
    {
        ListView lv;
        public DotNetListViewAdapter(ListView lv) {
            this.lv = lv;
        }

        #region IListView Members

        public IntPtr LVHandle
        {
            get {
                return lv.Handle;
            }
        }
        
        public float Width
        {
            get { return lv.Width; }
            set { lv.Width = (int)value; }
        }

        public float Height
        {
            get { return lv.Height; }
            // Invoke runs SetHeight on the thread that owns the control and waits for it to
            // finish, so the height can be set from another thread.
            set { lv.Invoke(new HeightDelegate(SetHeight), value); }
        }

        private void SetHeight(float param) {
            lv.Height = (int)param; 
        }

        public float Top
        {
            get { return lv.Top; }
            set { lv.Top = (int)value; }
        }

        public float BordersWidth
        {
            // Outer height minus client-area height; Layout adds these extra pixels to rows times
            // row height.
            get { return lv.Height - lv.ClientSize.Height; }
        }

        public IListViewItemsAdapter ListItems
        {
            // Each read builds a new adapter over the live Items collection.
            get { return new DotNetListViewItemsAdapter(lv.Items, lv.Handle); }
        }

        public bool Scrollable
        {
            // Write-only; Layout sets it from whether the total row count exceeds RowsCount.
            set { lv.Scrollable = value; }
        }

        #endregion

        private delegate void HeightDelegate(float param);
    }

    public class DotNetListViewItemAdapter : IListViewItemAdapter
    {
        ListViewItem item;
        /// <summary>
        /// Scale factors between control pixels and layout coordinates: getters divide the bounds
        /// by them, while setters and SetLocation multiply. Both default to 1.
        /// </summary>
        float horCoordConversionCoef = 1;
        float vertCoordConversionCoef = 1;

        /// <summary>
        /// Creates adapter for specified list view item
        /// </summary>
        /// <param name="item"></param>
        public DotNetListViewItemAdapter(ListViewItem item) {
            // Debug.Assert checks only in debug builds; in other builds a null item makes the size
            // and position getters fall into their catch blocks and return 0.
            Debug.Assert(item != null, "List view item cannot be null");
            this.item = item;
        }

        public DotNetListViewItemAdapter(ListViewItem item, float horCoordConversionCoef, float vertCoordConversionCoef)
        {
            Debug.Assert(item != null, "List view item cannot be null");
            this.item = item;
            this.horCoordConversionCoef = horCoordConversionCoef;
            this.vertCoordConversionCoef = vertCoordConversionCoef;		
        }
        #region IListViewItem Members

        public float Width
        {
            get {
                try {
                    // Any exception while reading Bounds yields 0 instead of propagating, so the
                    // layout treats the item as having no width.
                    return item.Bounds.Width / horCoordConversionCoef;
                }
                catch (Exception) {
                    return 0;
                }
            }
        }

        public float Top
        {
            get {
                try {
                    return item.Bounds.Top / vertCoordConversionCoef;
                }
                catch (Exception) {
                    return 0;
                }
            }
            set {
                // Passing -1 for left makes Move keep the current left edge, so only the vertical
                // position changes.
                DotNetListViewItemUtil.Move(item, -1, (int)(value * vertCoordConversionCoef));
            }
        }

        public float Height
        {
            get {
                try {
                    return item.Bounds.Height / vertCoordConversionCoef;
                }
                catch (Exception) {
                    return 0;
                }
            }
        }

        public float Left
        {
            get {
                try {
                    return item.Bounds.Left / horCoordConversionCoef;
                }
                catch (Exception) {
                    return 0;
                }
            }
            set {
                // Passing -1 for top likewise keeps the current top edge.
                DotNetListViewItemUtil.Move(item, (int)(value * horCoordConversionCoef), -1);
            }
        }

        public string Text
        {
            get { return item.Text; }
        }

        public void SetLocation(int x, int y) {
            // Example: x 70 with a coefficient of 1.5 becomes 105; the casts drop any fraction.
            int xx = (int) (x * horCoordConversionCoef);
            int yy = (int)(y * vertCoordConversionCoef);

            DotNetListViewItemUtil.Move(item, xx, yy);
        }

        public bool HasIcon
        {
            // An item counts as having an icon if either an image index or a non-empty image key
            // is set.
            get { return item.ImageIndex > -1 || item.ImageKey.Length > 0; }
        }
        #endregion
    }
}
