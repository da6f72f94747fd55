using System.Windows.Forms;

namespace NORSALIO.Common.GUI.ExtListView
{
    /// <summary>
    /// This tooltip class shows item's tooltip if cursor is over some
    /// item including empty space (in contrast with .NET's non-full-row tooltip).
    /// </summary>
    public class FullRowToolTip : ListViewItemToolTipBase
    {
	    private ToolTip toolTip;

        /// <summary>
        /// Delays are in milliseconds: shown after half a second and hidden after five seconds.
        /// </summary>
        public FullRowToolTip()
		{
            toolTip = new ToolTip();
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 500;
            toolTip.ReshowDelay = 500;
		}

        protected override void UpdateToolTip(ListView view, string tip)
        {
		    toolTip.Hide(view);	// if we don't hide tooltip .NET will show old tooltip on mouse move
		    toolTip.SetToolTip(view, tip);
        }
	}
}
