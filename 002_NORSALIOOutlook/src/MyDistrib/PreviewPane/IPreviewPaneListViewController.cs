using System;
using System.Windows.Forms;

namespace NORSALIO.Outlook.MyDistrib.PreviewPane
{
	/// <summary>
	/// Represents class that allows clients to interact with preview pane listview.
	/// </summary>
	public interface IPreviewPaneListViewController : IDisposable
	{
		/// <summary>
		/// Fills preview pane list with passed items.
		/// </summary>
		/// <param name="items">Items to be added.</param>
		void SetupItems(System.Collections.Generic.List<ListViewItem> items);
	}
}
