/*
 * Raises Action when a tray NotifyIcon is double-clicked, but only while the local enabled flag is
 * set. NotifyIcon has no Enabled property, so disabling is done by dropping double-clicks.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI
{
    public class NotifyIconDoubleClickActionControl : IActionControl
    {
        private NotifyIcon icon;
        /// <summary>
        /// Kept here and not on the icon; it only decides whether IconDoubleClick raises Action.
        /// </summary>
        private bool enabled = true;

        public NotifyIconDoubleClickActionControl(NotifyIcon icon)
        {
            this.icon = icon;
            icon.DoubleClick += new EventHandler(IconDoubleClick);
        }

        private void IconDoubleClick(object sender, EventArgs e)
        {
            if (enabled)
                CollectionUtils.Fire.Event(Action, sender, e);
        }

        public event EventHandler Action;
        public bool Enabled { get { return enabled; } set { enabled = value; } }
        public void Attach(){}
        public void Free()
        {
            // Unhooks the handler attached in the constructor so the icon no longer calls into
            // this control.
            icon.DoubleClick -= new EventHandler(IconDoubleClick);
        }
    }
}
