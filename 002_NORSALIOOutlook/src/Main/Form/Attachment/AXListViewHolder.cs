/*
 * Hosts a double-buffered list view inside a user control and exposes its geometry in points
 * rather than pixels through the adapter interfaces it implements. The constructor reads the
 * screen DPI once and stores pixel-per-point factors. Every getter divides by these factors, and
 * every setter multiplies by them before passing the pixel value to the UI thread. When the inner
 * list view changes size, the holder is resized to match. ListItems hands out an item adapter
 * whose enumerator wraps each item with the same two factors, so item sizes and positions use the
 * same units as the holder.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORSALIO.Common.GUI;
using NORSALIO.Outlook.Common;
using log4net;

namespace NORSALIO.Outlook.Main.Form.Attachment
{
    public class AXListViewHolder: UserControl, IAXListViewHolder, IListViewAdapter
    {
        private static ILog log = LogManager.GetLogger(typeof(AXListViewHolder));
        
        public class AXListView: DoubleBufferedListView
        {
            protected override void OnGotFocus(EventArgs e)
            {
                base.Focus();
            }
        }

        private AXListView listView;
        private ImageList smallImageList;
        private ImageList largeImageList;
        private IContainer components;
        /// <summary>
        /// Pixels per point horizontally, DpiX / 72. At 96 DPI this is 96 / 72 ≈ 1.333.
        /// </summary>
        private float horToPointCoef;
        private float vertToPointCoef;

        /// <summary>
        /// Result of the last queued width update. The Width setter checks it so that at most one
        /// width update is pending at a time.
        /// </summary>
        private IAsyncResult widthResult = null;

        public AXListViewHolder()
        {
            InitializeComponent();

            listView.DoubleBuffered = true;
            BindImageList.To(listView, smallImageList, largeImageList);
            
            // Reading Handle forces the window handle to be created, so a Graphics object can be
            // built for it here in the constructor.
            using (var graphics = Graphics.FromHwnd(Handle))
            {
                // A point is 1/72 inch, so DPI / 72 converts points to pixels.
                horToPointCoef = graphics.DpiX / 72;
                vertToPointCoef = graphics.DpiY / 72;
            }
        }

        public IntPtr LVHandle
        {
            get
            {
                return listView.Handle;
            }
        }

        public ListView ListView
        {
            get
            {
                return listView;
            }
        }

        /// <summary>
        /// Width in points. For example, 344 pixels at 96 DPI reads back as 344 / 1.333 = 258.
        /// </summary>
        public float Width
        {
            get
            {
                return base.Width/horToPointCoef;
            }
            set
            {
                // A new width is dropped while the previous asynchronous width update is still
                // pending; it is not queued behind it.
                if (IsAsyncOperationCompleted(widthResult))
                {
                    widthResult = BeginInvoke(
                        new IntPropertyDelegate(setBaseWidth),
                        new object[] {(int)(value*horToPointCoef)}
                        );
                }
            }
        }

        public float Height
        {
            get
            {
                return base.Height/vertToPointCoef;
            }
            set
            {
                // Unlike Width and Top, height is applied synchronously with Invoke. The caller
                // waits until the UI thread has resized the control, so a following Height read
                // sees the new value.
                Invoke(
                    new IntPropertyDelegate(setBaseHeight),
                    new object[]{(int) (value*vertToPointCoef)}
                    );
            }
        }
        
        private static bool IsAsyncOperationCompleted(IAsyncResult result)
        {
            return result == null || result.IsCompleted;
        }

        public float Top
        {
            get
            {
                return base.Top / vertToPointCoef;
            }
            set
            {
                // Queued with BeginInvoke without waiting, so reading Top right after setting it
                // can still return the old position.
                BeginInvoke(
                    new IntPropertyDelegate(setBaseTop),
                    new object[]{(int) (value*vertToPointCoef)}
                    );
            }
        }

        public float BordersWidth
        {
            // Non-client height of the list view (its border, plus a horizontal scroll bar if one
            // is shown), converted to points.
            get { return (listView.Height - listView.ClientSize.Height) / vertToPointCoef; }
        }

        public bool Scrollable
        {
            set { listView.Scrollable = value; }
        }

        /// <summary>
        /// Signature shared by the setBase* methods, so each can be marshalled with Invoke or
        /// BeginInvoke.
        /// </summary>
        private delegate void IntPropertyDelegate(int val);

        private void setBaseHeight(int height)
        {
            base.Height = height;
        }

        private void setBaseWidth(int width)
        {
            base.Width = width;
        }

        private void setBaseTop(int top)
        {
            base.Top = top;
        }
        
        protected override void Dispose(bool disposing)
        {
            // Unsubscribed whether or not disposing is true, before base disposal tears down the
            // child controls.
            listView.SizeChanged -= listView_SizeChanged;
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView = new AXListViewHolder.AXListView();
            this.largeImageList = new System.Windows.Forms.ImageList(components);
            this.smallImageList = new System.Windows.Forms.ImageList(components);
            this.SuspendLayout();
            this.listView.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
            this.listView.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.listView.AutoArrange = false;
            this.listView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(344, 256);
            this.listView.TabIndex = 0;
            this.listView.View = System.Windows.Forms.View.SmallIcon;
            this.listView.SizeChanged += new System.EventHandler(this.listView_SizeChanged);
            this.largeImageList.ImageSize = new System.Drawing.Size(32, 32);
            this.largeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.largeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            
            this.smallImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.smallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            
            this.Controls.Add(this.listView);
            this.Name = "AXListViewHolder";
            this.Size = new System.Drawing.Size(344, 256);
            this.ResumeLayout(false);
		}

        /// <summary>
        /// Keeps the holder the same size as the inner list view. The list view is anchored to all
        /// four edges, so the two resize together.
        /// </summary>
        private void listView_SizeChanged(object sender, EventArgs e)
        {
            Size = listView.Size;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            try
            {
                base.OnGotFocus(e);
                // When nothing is selected or focused, the first item is selected so keyboard
                // focus lands on an item. An empty list is left alone.
                if (listView.SelectedItems.Count == 0 && listView.FocusedItem == null && listView.Items.Count > 0)
                {
                    listView.Items[0].Selected = true;
                }
                listView.Focus();
            }
            catch (COMException ex)
            {
                log.Error("Unexpected error", ex);
            }
        }

        public IListViewItemsAdapter ListItems
        {
            get { 
                // A new adapter is built on each access. It binds the current item collection, the
                // list view handle and this holder.
                return new AXtListViewItemsAdapter(listView.Items, listView.Handle, this );
            }
        }

        internal class AXtListViewItemsAdapter : DotNetListViewItemsAdapterBase
        {
            private AXListViewHolder holder;
            
            public AXtListViewItemsAdapter(ListView.ListViewItemCollection items, IntPtr handle, AXListViewHolder holder)
                :base(items, handle)
            {
                this.holder = holder;
            }
            
            protected override IEnumerator CreateEnumerator(IEnumerator enumerator, IntPtr handle)
            {
                return new AXHolderListViewEnumerator( enumerator, handle, holder);
            }
        }

        internal class AXHolderListViewEnumerator: DotNetListViewEnumeratorBase
        {
            private AXListViewHolder holder;
            public AXHolderListViewEnumerator(IEnumerator en, IntPtr handle, AXListViewHolder holder)
                :base(en, handle)
            {
                this.holder = holder;
            }
            
            protected override IListViewItemAdapter CreateAdapter(ListViewItem current, IntPtr handle)
            {
                // Each item is wrapped with the holder's current pixel-per-point factors, so item
                // sizes and locations are read and set in points.
                return new DotNetListViewItemAdapter(current, holder.horToPointCoef, holder.vertToPointCoef);
            }
        }
    }
}
