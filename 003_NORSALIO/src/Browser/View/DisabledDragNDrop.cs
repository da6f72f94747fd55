/*
 * Drag-and-drop handler that refuses every drag: starting and continuing both report disabled, and
 * a drop is ignored.
 */
using System.Windows.Forms;
using NORSALIO.Browser.Model;
using NORSALIO.Common.GUI;

namespace NORSALIO.Browser.View
{
	public class DisabledDragNDrop : IDragNDropHandler
	{
		public DragNDropInfo BeginDrag(Selection selection)
		{
			return DragNDropInfo.Disabled();
		}

		public DragNDropInfo ContinueDrag(IModelEntry entry, DragEventArgs args)
		{
			return DragNDropInfo.Disabled();
		}

		public void Drop(IModelEntry entry, DragEventArgs args)
		{
		}
	}
}
