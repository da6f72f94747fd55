/*
 * Tracks which ListView item the mouse is over and asks subclasses to show that item's
 * ToolTipText. Init hooks MouseMove and MouseLeave, every movement looks up the item under the
 * cursor, and UpdateToolTip is called only when the hovered item changes. Leaving the view counts
 * as hovering over nothing, which passes an empty string. Dispose removes the view handlers.
 */
using System.Windows.Forms;

namespace NORSALIO.Common.GUI.ExtListView
{
    public abstract class ListViewItemToolTipBase : System.ComponentModel.Component,
                                                    IListViewItemToolTip
    {
        private ListView view;
        private ListViewItem howerItem;

        #region IListViewToolTip Members

        public void Init(ListView view)
        {
            this.view = view;
            view.MouseMove += new MouseEventHandler(OnMouseMove);
            view.MouseLeave += new System.EventHandler(OnMouseLeave);
        }

        #endregion

        void OnMouseMove(object sender, MouseEventArgs e)
        {
            // GetItemAt returns null over empty space, which clears the tip just as leaving the
            // view does.
            OnHowerItem(view.GetItemAt(e.X, e.Y));
        }

        void OnMouseLeave(object sender, System.EventArgs e)
        {
            OnHowerItem(null);
        }

        void OnHowerItem(ListViewItem item)
        {
            // Comparing by reference avoids refreshing the tooltip on every mouse move within the
            // same row.
            if (howerItem != item)
            {
                string toolTip = item != null ? item.ToolTipText : "";
                UpdateToolTip(view, toolTip);
            }
            howerItem = item;
        }

        protected abstract void UpdateToolTip(ListView view, string tip);

        protected override void Dispose(bool disposing)
        {
            // view stays null if Init never ran, and then there is nothing to unhook.
            if (view != null)
            {
                view.MouseMove -= new MouseEventHandler(OnMouseMove);
                view.MouseLeave -= new System.EventHandler(OnMouseLeave);
            }

            base.Dispose(disposing);
        }
    }
}
