using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Platform;

namespace NORSALIO.Browser.View.Utils
{
	/// <summary>
	/// Contains utility methods used across FolderTree related view code.
	/// </summary>
	internal class TreeViewUtils
	{
		//Windows message used to scroll vertically (WM_VSCROLL):
		private const uint WM_VSCROLL = 0x115;

		/// <summary>
		/// Expands all the given node's parents.
		/// </summary>
		/// <param name="node"><c>TreeNode</c> whose parent chain should be expanded</param>
		public static void ExpandParents(TreeNode node) 
		{
			for(TreeNode parent = node.Parent; parent != null; parent = parent.Parent) 
			{
				parent.Expand();
			}
		}

		/// <summary>
		/// Returns <c>true</c> when it is determined that subfolders of the node 
		/// have not been loaded yet (thus we have to load them)
		/// </summary>
		/// <param name="nodes"></param>
		/// <returns></returns>
		public static bool SubfoldersNotLoaded(TreeNodeCollection nodes)
		{
			// A single child with a null Tag is the placeholder added by InitSubnodes. Loaded
			// children must therefore carry a non-null Tag, or a folder with exactly one subfolder
			// would be reloaded.
			return (nodes.Count == 1) && (nodes[0].Tag == null);
		}

		/// <summary>
		/// Clears the node's subnode collection and adds blank subnode to
		/// make node's "plus" visible
		/// </summary>
		/// <param name="node"></param>
		public static void InitSubnodes(TreeNode node, bool collapse)
		{
			node.Nodes.Clear();
			// This node gets no Tag, which is what SubfoldersNotLoaded tests for.
			node.Nodes.Add("loading...", "loading...", 0);
			if(collapse)
				node.Collapse();
		}

		public static TreeNode GetDropNode(TreeView treeView, DragEventArgs e)
		{
			// DragEventArgs gives screen coordinates, so they are converted to client coordinates
			// before hit-testing. GetNodeAt returns null over empty space.
			Point pt = treeView.PointToClient(new Point(e.X, e.Y));
			return treeView.GetNodeAt(pt);
		}
 
		/// <summary>
		/// Simple check to determine if the control should be scrolled to respect
		/// the current drop position.
		/// </summary>
		/// <param name="node">Node the mouse cursor is over</param>
		/// <returns><c>True</c>, if the node is either first or second visible node,
		/// <c>false</c> otherwise.</returns>
		public static bool NeedScrollUp(TreeView treeView, TreeNode node)
		{
			if(node == null) 
				return false;
			if(treeView.Nodes.Count == 0) 
				return false;
			if(treeView.Nodes[0] == treeView.TopNode)
				return false; //We already see the beginning

			// True only for the top two visible rows, and only when the tree is not already
			// scrolled to its start.
			return (treeView.TopNode == node) || (treeView.TopNode.NextVisibleNode == node);
		}

		/// <summary>
		/// Scrolls the <c>TreeView</c> up one line by sending it the WM_VSCROLL
		/// windows API message.
		/// </summary>
		public static void ScrollUpOneLine(TreeView treeView)
		{
			// wParam 0 is SB_LINEUP.
			Win32.SendMessage(treeView.Handle, WM_VSCROLL, 0, 0);
		}

		/// <summary>
		/// returns <c>true</c> if the node is currently visible down the bottom
		/// of the treeview (ie. number of visible lines less two)
		/// </summary>
		/// <param name="node">Node the mouse cursor is over</param>
		/// <returns><c>True</c>, if the node is either (V-2)th visible node where V = number of visible nodes, or -1 nodes
		/// <c>false</c> otherwise.</returns>
		public static bool NeedScrollDown(TreeView treeView, TreeNode node)
		{
			if(node == null) 
				return false;

			int visibleCount = treeView.VisibleCount;

			//Check we are not within last 2 visible nodes of the list
			TreeNode n = treeView.TopNode;
			// Walk past the first VisibleCount-2 rows. With VisibleCount 10, a node in rows 0 to 7
			// returns false and rows 8 and 9 return true.
			for(int i = 0; i < visibleCount-2; i++)
			{
				if(node == n)
					return false;

				n = n.NextVisibleNode;
			}
 
			//Check if we are in the last 2 visible node in the tree.
			while(n != null)
			{
				if(node == n)
					return true;

				n = n.NextVisibleNode;
			}
			return false;
		}

		/// <summary>
		/// Scrolls the <c>TreeView</c> down one line by sending it the WM_VSCROLL
		/// windows API message.
		/// </summary>
		public static void ScrollDownOneLine(TreeView treeView)
		{
			// wParam 1 is SB_LINEDOWN.
			Win32.SendMessage(treeView.Handle, WM_VSCROLL, 1, 0);
		}

		public static void Highlight(TreeNode node)
		{
			node.BackColor = System.Drawing.SystemColors.Highlight;
			node.ForeColor = System.Drawing.SystemColors.HighlightText;
		}

		public static void RemoveHighlight(TreeView treeView, TreeNode node)
		{
			if(node != null)
			{
				// This resets to the tree's colours, which also overwrites any per-node colour
				// such as the gray set by MarkUnavaible.
				node.BackColor = treeView.BackColor;
				node.ForeColor = treeView.ForeColor;
			}
		}
	}
}
