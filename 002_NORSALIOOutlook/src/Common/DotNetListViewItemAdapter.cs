/*
 * Adapts a Windows Forms ListView and its items to the IListViewAdapter, IListViewItemsAdapter and
 * IListViewItemAdapter interfaces. The list adapter hands out an items adapter whose enumerator
 * wraps each ListViewItem in an item adapter as it is read. Item adapters report bounds divided by
 * per-axis coefficients. They move items by multiplying back and sending LVM_SETITEMPOSITION
 * through DotNetListViewItemUtil.Move.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using log4net;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Common
{
    internal class DotNetListViewItemUtil
    {
        private static ILog log = LogManager.GetLogger(typeof(DotNetListViewItemUtil));

        /// <summary>
        /// Moves an item with the native list view message rather than a managed property. A
        /// negative left or top keeps the item's current coordinate on that axis, so callers pass
        /// -1 to move along one axis only. Any exception is swallowed and the item stays where it
        /// was.
        /// </summary>
        public static void Move(ListViewItem item, int left, int top)
        {
            try
            {
                Point location = new Point();

                location.X = left < 0 ? item.Bounds.Left : left;
                location.Y = top < 0 ? item.Bounds.Top : top;

                log.Debug("Move item to: " + location);

                // The position is packed with Y in the high 16 bits and X in the low 16 bits; for
                // example, left 10 and top 20 give 20 << 16 | 10 = 1310730.
                Win32.SendMessage(item.ListView.Handle, Win32.LVM_SETITEMPOSITION, item.Index, location.Y << 16 | location.X);
            }
            catch (Exception)
            { }
        }
    }

    /// <summary>
    /// Wraps a ListViewItem enumerator so that Current yields an item adapter built by the subclass
    /// instead of the raw item; MoveNext and Reset pass straight through.
    /// </summary>
    internal abstract class DotNetListViewEnumeratorBase : IEnumerator
    {
        private IEnumerator en;
        private IntPtr handle;

        protected abstract IListViewItemAdapter CreateAdapter(ListViewItem current, IntPtr handle);

        public DotNetListViewEnumeratorBase(IEnumerator en, IntPtr handle)
        {
            this.en = en;
            this.handle = handle;
        }

        #region IEnumerator Members

        public bool MoveNext()
        {
            return en.MoveNext();
        }

        public void Reset()
        {
            en.Reset();
        }

        public object Current
        {
            get
            {
                if (en.Current == null)
                    return null;

                // A new adapter is built on every read of Current, so two reads at the same
                // position give distinct adapter objects.
                return CreateAdapter((ListViewItem) en.Current, handle);
            }
        }

        #endregion
    }

    internal class DotNetListViewEnumerator : DotNetListViewEnumeratorBase
    {
        public DotNetListViewEnumerator(IEnumerator en, IntPtr handle) : base(en, handle)
        {
        }

        /// <summary>
        /// Items created here use the one-argument constructor, so their coefficients stay 1 and
        /// their coordinates are raw pixels.
        /// </summary>
        protected override IListViewItemAdapter CreateAdapter(ListViewItem current, IntPtr handle)
        {
            return new DotNetListViewItemAdapter(current);
        }
    }

    /// <summary>
    /// Exposes the count of a ListView item collection and enumerates it through an enumerator
    /// chosen by the subclass, which turns items into adapters.
    /// </summary>
    public abstract class DotNetListViewItemsAdapterBase : IListViewItemsAdapter
    {
        private ListView.ListViewItemCollection items;
        private IntPtr handle;

        protected abstract IEnumerator CreateEnumerator(IEnumerator enumerator, IntPtr handle);

        public DotNetListViewItemsAdapterBase(ListView.ListViewItemCollection items, IntPtr handle)
        {
            this.items = items;
            this.handle = handle;
        }

        #region IListViewItemsAdapter Members

        public int Count
        {
            get { return items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return CreateEnumerator(items.GetEnumerator(), handle);
        }

        #endregion
    }


    public class DotNetListViewItemsAdapter : DotNetListViewItemsAdapterBase
    {
        public DotNetListViewItemsAdapter(ListView.ListViewItemCollection items, IntPtr handle)
            : base(items, handle)
        {
        }

        protected override IEnumerator CreateEnumerator(IEnumerator enumerator, IntPtr handle)
        {
            return new DotNetListViewEnumerator(enumerator, handle);
        }
    }

    public class DotNetListViewAdapter : IListViewAdapter
    {
        ListView lv;

        delegate void HeightDelegate(float param);

        public DotNetListViewAdapter(ListView lv)
        {
            this.lv = lv;
        }

        #region IListViewAdaper Members

        public IntPtr LVHandle
        {
            get { return lv.Handle; }
        }

        public float Width
        {
            get
            {
                return lv.Width;
            }
            set
            {
                lv.Width = (int) value;
            }
        }

        /// <summary>
        /// Setting Height goes through Control.Invoke, so the resize runs on the thread that owns
        /// the list view and the caller blocks until it completes; the Width and Top setters assign
        /// directly.
        /// </summary>
        public float Height
        {
            get
            {
                return lv.Height;
            }
            set
            {
                lv.Invoke(new HeightDelegate(SetHeight), new object[] { value });
            }
        }

        void SetHeight(float param)
        {
            lv.Height = (int) param;
        }

        public float Top
        {
            get
            {
                return lv.Top;
            }
            set
            {
                lv.Top = (int) value;
            }
        }

        public IListViewItemsAdapter ListItems
        {
            get { return new DotNetListViewItemsAdapter(lv.Items, lv.Handle); }
        }

        #endregion

    }

    /// <summary>
    /// Reports an item's bounds in caller units by dividing the pixel bounds by the horizontal or
    /// vertical coefficient, and multiplies to convert back when moving. For example, with a
    /// horizontal coefficient of 1.25, a Left of 100 pixels reads as 80, and setting Left to 80
    /// moves the item to 100 pixels.
    /// </summary>
    public class DotNetListViewItemAdapter : IListViewItemAdapter
    {
        ListViewItem item;

        //calculate coef on upper level, because it costs considerably
        float horCoordConversionCoef = 1;
        float vertCoordConversionCoef = 1;

        public DotNetListViewItemAdapter(ListViewItem item)
        {
            System.Diagnostics.Debug.Assert(item != null, "List view item cannot be null");
            this.item = item;
        }

        public DotNetListViewItemAdapter(ListViewItem item, float horCoordConversionCoef, float vertCoordConversionCoef)
        {
            System.Diagnostics.Debug.Assert(item != null, "List view item cannot be null");
            this.item = item;
            this.horCoordConversionCoef = horCoordConversionCoef;
            this.vertCoordConversionCoef = vertCoordConversionCoef;
        }


        public float Width
        {
            get
            {
                try
                {
                    // Any exception while reading the bounds makes the getter return 0.
                    return item.Bounds.Width / horCoordConversionCoef;
                }
                catch (Exception) { return 0; }
            }
        }

        public float Top
        {
            get
            {
                try
                {
                    return item.Bounds.Top / vertCoordConversionCoef;
                }
                catch (Exception) { return 0; }
            }
            set
            {
                // A left of -1 tells Move to keep the current horizontal position.
                DotNetListViewItemUtil.Move(item, -1, (int)(value * vertCoordConversionCoef));
            }
        }

        public float Height
        {
            get

            {
                try
                {
                    return item.Bounds.Height / vertCoordConversionCoef;
                }
                catch (Exception) { return 0; }

            }
        }

        public float Left
        {
            get
            {
                try
                {
                    return item.Bounds.Left / horCoordConversionCoef;
                }
                catch (Exception) { return 0; }
            }
            set
            {
                DotNetListViewItemUtil.Move(item, (int)(value * horCoordConversionCoef), -1);
            }
        }

        public string Text
        {
            get
            {
                return item.Text;
            }
        }

        /// <summary>
        /// Unlike the Left and Top setters, this passes both coordinates, but a scaled value below
        /// zero still makes Move keep that axis unchanged.
        /// </summary>
        public void SetLocation(int x, int y)
        {
            //Convert to current screen resolution
            int newX = (int)(x * horCoordConversionCoef);
            int newY = (int)(y * vertCoordConversionCoef);

            DotNetListViewItemUtil.Move(item, newX, newY);
        }
    }
}
