namespace NORSALIO.Browser.View.Utils
{
	using System.Drawing;
	using System.Windows.Forms;
	
	public class ListViewUtls
	{
		/// <summary>
		/// gets active item from a drag and drop event
		/// </summary>
		/// <param name="view"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		public static ListViewItem GetActiveItem(ListView view, DragEventArgs e)
		{
			// Drag event coordinates are in screen space and must be converted to client space
			// before hit testing.
			Point point = view.PointToClient(new Point(e.X, e.Y));
			// Returns null when the point is not over any item.
			return view.GetItemAt(point.X, point.Y);
		}
		
		
		/// <summary>
		/// hightlights a ListViewItem - it's like selecting it
		/// </summary>
		/// <param name="item"></param>
		public static void HighlightItem(ListViewItem item)
		{
			item.BackColor = SystemColors.Highlight;
			item.ForeColor = SystemColors.HighlightText;
		}
		
		/// <summary>
		/// removes highlight from a ListViewItem - it's like deselecting it
		/// </summary>
		/// <param name="view"></param>
		/// <param name="item"></param>
		public static void RemoveHighlight(ListView view, ListViewItem item)
		{
			// Restores the view's own colours, which undoes HighlightItem only if the item had no
			// custom colours before.
			item.BackColor = view.BackColor;
			item.ForeColor = view.ForeColor;
		}
	}
}
