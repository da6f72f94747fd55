/*
 * Turns a click on one ListView column header into an IActionControl Action. The constructor
 * requires the header to belong to a ListView already, because it subscribes to that view's
 * ColumnClick. Each click is filtered by comparing the clicked column with this header's Index.
 * Enabled is a plain flag that gates the event.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Common.Utils;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Common.GUI
{
    public class ListViewHeaderClickActionControl : IActionControl
    {
        private ColumnHeader header;
        /// <summary>
        /// Starts false; BaseAction.AddControl then sets it to the action's state.
        /// </summary>
        private bool enabled;

        public ListViewHeaderClickActionControl(ColumnHeader header)
        {
            this.header = header;
            NORSALIOAssert.ArgumentAssert(header.ListView != null, "header");
            this.header.ListView.ColumnClick += new ColumnClickEventHandler(this.OnColumnClick);
        }

        private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            // All columns of the view share one event, so only clicks on this header's current
            // Index pass.
            if (this.header.Index == e.Column && this.enabled)
                Fire.Event(this.Action, sender, e);
        }

        #region IActionControl Members

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        public event EventHandler Action;

        public void Attach()
        {
        }

        public void Free()
        {
            // header.ListView is read again here, so the header must still belong to a view when
            // Free is called.
            this.header.ListView.ColumnClick -= new ColumnClickEventHandler(this.OnColumnClick);
        }

        #endregion
    }
}
