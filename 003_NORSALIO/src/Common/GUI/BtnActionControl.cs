/*
 * Adapts a WinForms Button to IActionControl: each button click is raised again as the Action
 * event, which BaseAction.AddControl subscribes to. Once the button is disposed, Enabled reads
 * false and ignores writes. Free removes the Click handler, and Attach does nothing.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI
{
    public class BtnActionControl : IActionControl
    {
        private Button btn;

        public BtnActionControl(Button btn)
        {
            this.btn = btn;
            this.btn.Click += new EventHandler(this.OnClick);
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
                // A disposed button reports itself as disabled instead of being read.
                if (this.btn.IsDisposed)
                    return false;

                return this.btn.Enabled;
            }
            set
            {
                if (!this.btn.IsDisposed)
                    this.btn.Enabled = value;
            }
        }

        public event EventHandler Action;

        public void Attach()
        {
        }

        public void Free()
        {
            // Only the Click handler is unhooked; handlers attached to Action by the owner are
            // removed by the owner.
            this.btn.Click -= new EventHandler(this.OnClick);
        }

        #endregion
    }
}
