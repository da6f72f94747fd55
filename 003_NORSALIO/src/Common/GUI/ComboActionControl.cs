/*
 * Makes pressing Return in a ComboBox trigger an action. The KeyUp handler raises Action only for
 * the Return key and passes the KeyEventArgs along. Enabled maps directly onto the box.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI
{
    public class ComboActionControl : IActionControl
    {
        private ComboBox box;

        public ComboActionControl(ComboBox box)
        {
            this.box = box;
            box.KeyUp += new KeyEventHandler(OnKeyUp);
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            // Every other key is ignored, so typing in the box never fires the action.
            if (e.KeyCode == Keys.Return)
            {
                CollectionUtils.Fire.Event(this.Action, sender, e);
            }
        }

        public bool Enabled
        {
            get { return box.Enabled; }
            set { box.Enabled = value; }
        }

        public event EventHandler Action;

        public void Attach(){}

        public void Free()
        {
            box.KeyUp -= new KeyEventHandler(OnKeyUp);
        }
    }
}
