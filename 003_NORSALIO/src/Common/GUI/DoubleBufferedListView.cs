/*
 * Makes the ListView's protected DoubleBuffered flag public, listed under Behavior, so callers and
 * the designer can turn buffered painting on or off.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NORSALIO.Platform;

namespace NORSALIO.Common.GUI
{
    public class DoubleBufferedListView : ListView
    {
        [Category("Behavior")]
        public new bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value;  }
        }
    }
}
