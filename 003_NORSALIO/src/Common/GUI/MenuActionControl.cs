/*
 * Adapts a classic MenuItem to IActionControl: each menu click is raised again as Action. It
 * listens to the item's Disposed event, after which Enabled and Checked read false and ignore
 * writes. Checked is an extra member that lets callers set the item's check mark through the same
 * adapter. Free removes both handlers, so disposal of the item after Free is no longer tracked.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI
{
    public class MenuActionControl : IActionControl
    {
        private MenuItem btn;
        /// <summary>
        /// Set only by OnDispose; it guards every access to the menu item through Enabled and
        /// Checked.
        /// </summary>
        private bool disposed = false;

        public MenuActionControl(MenuItem btn)
        {
            this.btn = btn;
            this.btn.Click += new EventHandler(this.OnClick);
            this.btn.Disposed += new EventHandler(OnDispose);
        }

        private void OnClick(object sender, EventArgs e)
        {
            CollectionUtils.Fire.Event(this.Action, sender, e);
        }

        #region IActionControl Members

        public bool Enabled
        {
            get
            {
                if (disposed)
                    return false;

                return this.btn.Enabled;
            }
            set
            {
                if (!disposed)
                    this.btn.Enabled = value;
            }
        }

        public bool Checked
        {
            get
            {
                if (disposed)
                    return false;

                return this.btn.Checked;
            }
            set
            {
                if (!disposed)
                    this.btn.Checked = value;
            }
        }

        private void OnDispose(object sender, EventArgs e)
        {
            this.disposed = true;
        }

        public event EventHandler Action;

        public void Attach()
        {
        }

        public void Free()
        {
            this.btn.Click -= new EventHandler(this.OnClick);
            // Both subscriptions made in the constructor are undone here.
            this.btn.Disposed -= new EventHandler(this.OnDispose);
        }

        #endregion
    }
}
