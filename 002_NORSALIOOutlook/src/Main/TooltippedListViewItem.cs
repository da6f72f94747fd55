/*
 * A list view item that also carries tool tip text, empty until set.
 */
using System.Windows.Forms;

namespace NORSALIO.Outlook.Main
{
	public class TooltippedListViewItem : ListViewItem
	{
		private string toolTip="";

		public TooltippedListViewItem()
		{

		}

		public string ToolTip
		{
			get{return toolTip;}
			set{toolTip=value;}
		}
	}
}
