/*
 * Handles drag and drop of folders in the folders tree view. Dragging a non-root folder node asks
 * the drop handler to begin a drag with a one-folder selection. While something is dragged over
 * the tree, each enter and over event asks the handler for the allowed effect on the folder under
 * the pointer, moves a highlight to that node and starts or stops two timers that scroll the tree
 * one line every 500 ms near its edges. dragNode holds the last node under the pointer; leaving
 * the tree or dropping clears the highlight and timers, and Dispose detaches every handler and
 * disposes both timers.
 */
using System;
using NORSALIO.Browser.View.Utils;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;
using System.Windows.Forms;

namespace NORSALIO.Browser.View.FoldersPane
{
	internal class DragNDropTracker : IDisposable
	{
		private TreeView			tree;
		private IDragNDropHandler	dropHandler;
		private TreeNode			dragNode;
		private Timer				scrollUpTimer;
		private Timer				scrollDownTimer;

		public DragNDropTracker(TreeView tree, IDragNDropHandler dropHandler)
		{
			this.tree = tree;
			this.dropHandler = dropHandler;
			tree.ItemDrag	 += OnItemDrag;
			tree.DragEnter	 += OnDragEnter;
			tree.DragOver	 += OnDragOver;
			tree.DragLeave	 += OnDragLeave;
			tree.DragDrop	 += DoDragDrop;

			scrollUpTimer = new Timer();
			scrollUpTimer.Interval = 500;
			scrollUpTimer.Tick += ScrollUp;

			scrollDownTimer = new Timer();
			scrollDownTimer.Interval = 500;
			scrollDownTimer.Tick += ScrollDown;
		}

		private void OnItemDrag(object sender, ItemDragEventArgs e)
		{
			TreeNode node = (TreeNode)e.Item;

			if (node.Parent == null)
				return; // Is root

			// Get drag node
			Model.IFolder folder = node.Tag as Model.IFolder;
			if (folder == null)
				return; // Is loading...

			// The root check above means node.Parent is not null here.
			Model.IFolder parentFolder = node.Parent != null ? node.Parent.Tag as Model.IFolder : null;
			Selection sel = new Selection(parentFolder, New.List<Model.IModelEntry>(folder));

			// The handler decides whether dragging is allowed and supplies the data and effect;
			// the WinForms DoDragDrop call does not return until the drag ends.
			DragNDropInfo ddInfo = dropHandler.BeginDrag(sel);

			if (ddInfo.AllowDragNDrop)
			{
				tree.DoDragDrop(ddInfo.Data, ddInfo.Effect);
			}
		}

		private void OnDragEnter(object sender, DragEventArgs e)
		{
			UpdateDragState(e);
		}

		private void OnDragOver(object sender, DragEventArgs e)
		{
			UpdateDragState(e);
		}

		/// <summary>
		/// Example: moving from folder A to folder B sets the handler's effect for B, removes A's
		/// highlight and highlights B; moving onto a non-folder spot sets the effect to None,
		/// removes the highlight and stops scrolling.
		/// </summary>
		private void UpdateDragState(DragEventArgs e)
		{
			TreeNode node = TreeViewUtils.GetDropNode(tree, e);
			if (node != null && node.Tag is Model.IFolder)
			{
				Model.IFolder folder = (Model.IFolder)node.Tag;

				DragNDropInfo info = dropHandler.ContinueDrag(folder, e);
				e.Effect = info.Effect;

				// The tree's selection is hidden while the pointer is over the selected node;
				// RemoveDragHighlight shows it again.
				if (node == tree.SelectedNode)
					tree.HideSelection = true;

				scrollUpTimer.Enabled   = TreeViewUtils.NeedScrollUp(tree, node);
				scrollDownTimer.Enabled = TreeViewUtils.NeedScrollDown(tree, node);

				// The highlight moves only when the node under the pointer changes, so repeated
				// over events on one node do not redraw it.
				if (node != dragNode)
				{
					TreeViewUtils.RemoveHighlight(tree, dragNode);
					TreeViewUtils.Highlight(node);
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;
				TreeViewUtils.RemoveHighlight(tree, dragNode);
				StopScrollTimers();
			}

			// Stored even when null, so the next event compares against the real previous node.
			dragNode = node;
		}

		private void OnDragLeave(object sender, EventArgs e)
		{
			StopScrollTimers();
			RemoveDragHighlight();
		}

		private void DoDragDrop(object sender, DragEventArgs e)
		{
			StopScrollTimers();
			RemoveDragHighlight();

			Model.IFolder folder = TreeViewUtils.GetDropNode(tree, e).Tag as Model.IFolder;
			if (folder != null)
			{
				dropHandler.Drop(folder, e);
			}
		}

		/// <summary>
		/// Also resets dragNode and restores the tree's selection display.
		/// </summary>
		private void RemoveDragHighlight()
		{
			TreeViewUtils.RemoveHighlight(tree, dragNode);
			dragNode = null;
			tree.HideSelection = false;
		}

		private void StopScrollTimers()
		{
			scrollUpTimer.Stop();
			scrollDownTimer.Stop();
		}

		private void ScrollUp(object sender, EventArgs e)
		{
			TreeViewUtils.ScrollUpOneLine(tree);
		}

		private void ScrollDown(object sender, EventArgs e)
		{
			TreeViewUtils.ScrollDownOneLine(tree);
		}

		public void Dispose()
		{
			tree.ItemDrag -= OnItemDrag;
			tree.DragEnter -= OnDragEnter;
			tree.DragOver -= OnDragOver;
			tree.DragLeave -= OnDragLeave;
			tree.DragDrop -= DoDragDrop;

			scrollUpTimer.Dispose();
			scrollDownTimer.Dispose();
		}
	}
}
