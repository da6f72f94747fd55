/*
 * Holds the folders pane's tree view, given at construction, and exposes it read-only.
 */
using System.Windows.Forms;

namespace NORSALIO.Browser.View.FoldersPane
{
	public class FoldersPaneControls
	{
		private TreeView tree;

		public FoldersPaneControls(TreeView tree)
		{
			this.tree = tree;
		}

		public TreeView Tree
		{
			get
			{
				return tree;
			}
		}
	}
}
