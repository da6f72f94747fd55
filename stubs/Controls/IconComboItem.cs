// Stand-in for vbAccelerator's IconComboItem: one row of an IconComboBox.
using System.Drawing;
using System.Windows.Forms;

namespace vbAccelerator.Components.Controls
{
	public class IconComboItem
	{
		public IconComboItem()
		{
			Icon = -1;
		}

		public string Text { get; set; }
		public object Tag { get; set; }
		/// <summary>
		/// Index into the owner's ImageList; -1 for none.
		/// </summary>
		public int Icon { get; set; }
		/// <summary>
		/// Indentation level in the open list.
		/// </summary>
		public int Indentation { get; set; }
		public bool AutoHeight { get; set; }
		public IconComboBox Owner { get; set; }

		/// <summary>
		/// Draws background, icon and ToString() text into bounds; in the edit part (inList false)
		/// without indentation, and with the icon only when the owner asks for TextBoxIcon.
		/// </summary>
		public virtual void DrawItem(Graphics graphics, ImageList imageList, Rectangle bounds, Font defaultFont,
			bool selected, bool rightToLeft, bool inList)
		{
			int indent = inList && Owner != null ? Indentation * Owner.IndentationSize : 0;
			bool showIcon = imageList != null && Icon >= 0 && Icon < imageList.Images.Count
				&& (inList || Owner == null || Owner.TextBoxIcon);
			int iconWidth = showIcon ? imageList.ImageSize.Width + 2 : 0;

			Rectangle textBounds = new Rectangle(bounds.Left + indent + iconWidth, bounds.Top, bounds.Width - indent - iconWidth, bounds.Height);
			if (rightToLeft)
				textBounds.X = bounds.Left;
			Rectangle highlight = Owner == null || Owner.FullRowSelect ? bounds : textBounds;

			graphics.FillRectangle(SystemBrushes.Window, bounds);
			if (selected)
			{
				graphics.FillRectangle(SystemBrushes.Highlight, highlight);
				if (Owner != null && Owner.HighlightStyle == IconComboBox.DrawingStyle.FlatEdge)
					graphics.DrawRectangle(SystemPens.HotTrack, highlight.X, highlight.Y, highlight.Width - 1, highlight.Height - 1);
			}
			if (showIcon)
			{
				int x = rightToLeft ? bounds.Right - indent - imageList.ImageSize.Width : bounds.Left + indent;
				imageList.Draw(graphics, x, bounds.Top + (bounds.Height - imageList.ImageSize.Height) / 2, Icon);
			}
			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
				| (rightToLeft ? TextFormatFlags.Right | TextFormatFlags.RightToLeft : TextFormatFlags.Left);
			TextRenderer.DrawText(graphics, ToString(), defaultFont, textBounds,
				selected ? SystemColors.HighlightText : SystemColors.WindowText, flags);
		}

		public override string ToString()
		{
			return Text ?? "";
		}
	}
}
