/*
 * Raises Action when a tray NotifyIcon is clicked, but only while the local enabled flag is set.
 * NotifyIcon has no Enabled property, so disabling is done by dropping clicks.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI
{
    public class NotifyIconClickActionControl : IActionControl
    {
        private NotifyIcon icon;
        /// <summary>
        /// Starts true and is changed only through Enabled; BaseAction.AddControl sets it to the
        /// action's state.
        /// </summary>
        private bool enabled = true;

        public NotifyIconClickActionControl(NotifyIcon icon)
        {
            this.icon = icon;
            icon.Click += new EventHandler(IconClick);
        }

        private void IconClick(object sender, EventArgs e)
        {
            // A disabled control simply drops the click without raising Action.
            if (enabled)
                CollectionUtils.Fire.Event(Action, sender, e);
        }

        public event EventHandler Action;
        public bool Enabled { get { return enabled; } set { enabled = value; } }
        public void Attach(){}
        public void Free()
        {
            icon.Click -= new EventHandler(IconClick);
        }
    }
}
