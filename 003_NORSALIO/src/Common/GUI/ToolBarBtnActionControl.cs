/*
 * Adapts a ToolBarButton to IActionControl. ToolBarButton has no Click event of its own, so the
 * constructor subscribes to the parent ToolBar's ButtonClick and forwards only clicks on this
 * button. The button's disposal is tracked through Disposed, after which Enabled reads false and
 * ignores writes. The button must have a Parent both when this control is constructed and when
 * Free runs, because both use it.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI
{
    public class ToolBarBtnActionControl : IActionControl
    {
        private ToolBarButton btn;
        private bool disposed = false;

        public ToolBarBtnActionControl(ToolBarButton btn)
        {
            this.btn = btn;
            // btn.Parent is dereferenced here, so the button must already be added to a ToolBar.
            this.btn.Parent.ButtonClick += new ToolBarButtonClickEventHandler(this.FireBtnClick);
            this.btn.Disposed += new EventHandler(OnDispose);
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

        private void FireBtnClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Every button on the toolbar raises the same ButtonClick, so only clicks whose Button
            // is this one are forwarded.
            if (e.Button == this.btn)
                CollectionUtils.Fire.Event(this.Action, sender, e);
        }

        public event EventHandler Action;

        public void Attach()
        {
        }

        public void Free()
        {
            // The Parent must still be the same ToolBar here, or the handler stays attached to the
            // old one.
            this.btn.Parent.ButtonClick -= new ToolBarButtonClickEventHandler(this.FireBtnClick);
            this.btn.Disposed -= new EventHandler(OnDispose);
        }

        private void OnDispose(object sender, EventArgs e)
        {
            this.disposed = true;
        }

        #endregion
    }
}
