/*
 * Adapts a WinForms TreeNode to IControlItem by passing text, tooltip, colour and image indices to
 * the node. Unlike the list view adapter, ModelEntry expects the node's Tag to be the IModelEntry
 * itself, and the two image indices are separate.
 */
using System.Windows.Forms;
using NORSALIO.Browser.Model;
using TreeNode = System.Windows.Forms.TreeNode;
using System.Drawing;

namespace NORSALIO.Common.GUI
{
	/// <summary>
	/// Represents Winform's clasic tree view node.
	/// </summary>
	public class TreeViewControlItem : IControlItem
	{
		public TreeViewControlItem(TreeNode node)
		{
			this.node = node;
		}

		public string Text
		{
			get { return node.Text; }
			set { node.Text = value; }
		}

		public object UnderlyingItem
		{
			get { return node; }
		}

		public IModelEntry ModelEntry
		{
			// A Tag that is not an IModelEntry throws InvalidCastException, and a null Tag returns
			// null.
			get { return (IModelEntry)node.Tag; }
		}

		public string ToolTipText
		{
			get { return node.ToolTipText; }
			set { node.ToolTipText = value; }
		}

		public Color ForeColor
		{
			get { return node.ForeColor; }
			set { node.ForeColor = value; }
		}

		public int ImageIndex
		{
			get { return node.ImageIndex; }
			// Setting ImageIndex also sets the selected image to the same value, so the icon does
			// not change when the node is selected. To show a different selected icon, set
			// SelectedImageIndex after this.
			set
			{
				node.ImageIndex = value;
				node.SelectedImageIndex = value;
			}
		}

		public int SelectedImageIndex
		{
			get { return node.SelectedImageIndex; }
			set { node.SelectedImageIndex = value; }
		}

		private TreeNode node;
	}
}
