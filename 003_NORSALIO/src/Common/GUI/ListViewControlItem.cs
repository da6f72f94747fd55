/*
 * Adapts a ListViewItem to IControlItem by passing text, tooltip, colour and image index straight
 * through to the item. A list item has one image index, so SelectedImageIndex reads and writes
 * ImageIndex. ModelEntry expects the item's Tag to hold an EntryDescription.
 */
using System.Windows.Forms;
using NORSALIO.Browser.Model;
using System.Drawing;
using NORSALIO.Browser.View.FilesPane;

namespace NORSALIO.Common.GUI
{
	/// <summary>
	/// Wrapper class for list view item.
	/// </summary>
	public class ListViewControlItem : IControlItem
	{
		public ListViewControlItem(ListViewItem item)
		{
			this.item = item;
		}

		public string Text
		{
			get { return item.Text; }
			set { item.Text = value; }
		}

		public object UnderlyingItem
		{
			get { return item; }
		}

		public IModelEntry ModelEntry
		{
			get
			{
				// Any other Tag type throws InvalidCastException here, and a null Tag throws
				// NullReferenceException on the next line.
				EntryDescription desc = (EntryDescription)item.Tag;
				return desc.Entry;
			}
		}

		public string ToolTipText
		{
			get { return item.ToolTipText; }
			set { item.ToolTipText = value; }
		}

		public Color ForeColor
		{
			get { return item.ForeColor; }
			set { item.ForeColor = value; }
		}

		public int ImageIndex
		{
			get { return item.ImageIndex; }
			set { item.ImageIndex = value; }
		}

		public int SelectedImageIndex
		{
			get { return ImageIndex; }
			set { ImageIndex = value; }
		}

		private ListViewItem item;
	}
}
