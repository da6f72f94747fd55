/*
 * Makes the protected DoubleBuffered flag public and lists it under Behavior in the designer, so a
 * panel can paint through a buffer.
 */
using System.Windows.Forms;
using System.ComponentModel;
using log4net;

namespace NORSALIO.Common.GUI
{
    public class DoubleBufferedPanel : System.Windows.Forms.Panel
    {
        [Category("Behavior")]
        public new bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }
    }
}
