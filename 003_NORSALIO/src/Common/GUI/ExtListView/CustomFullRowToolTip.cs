/*
 * List-view hover tooltip that shows an item's text in a CustomToolTip balloon at most 700 wide.
 */
using System.Windows.Forms;
namespace NORSALIO.Common.GUI.ExtListView
{
    public class CustomFullRowToolTip : ListViewItemToolTipBase
    {
        private CustomToolTip toolTip;

        public CustomFullRowToolTip()
        {
            toolTip = new CustomToolTip();
            toolTip.MaximumWidth = 700;
        }

        protected override void UpdateToolTip(ListView view, string tip)
        {
            // Called by the base class only when the hovered item changes; an empty tip means no
            // item.
            toolTip.SetBalloonText(view, tip);
        }
    }
}
