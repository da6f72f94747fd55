/*
 * Folders pane exposing its tree view and close button, plus a delegate type that takes one tree
 * node.
 */
using System.Windows.Forms;
using NORSALIO.Framework;
using NSPAControls;

namespace NORSALIO.TransferManager.Explorer
{
	public interface IFoldersPane
	{
		NSButton CloseButton { get; }

		TreeView FoldersTreeView { get; }
	}

	public delegate void TreeNodeDelegate(TreeNode node);
}
