// Stand-in for NSPAControls' NSButton: an image button with normal, hot-track and pressed images.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NSPAControls
{
	public enum eButtonForm
	{
		None
	}

	public enum eTextAlign
	{
		Center_Center
	}

	public class NSButton : Control
	{
		private bool hot;
		private bool pressed;
		private string toolTip;
		private ToolTip toolTipWindow;

		public NSButton()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// The outline of the button; None draws no frame.
		/// </summary>
		public eButtonForm ButtonForm { get; set; }
		/// <summary>
		/// Filled behind the image while the mouse is over the button.
		/// </summary>
		public Color HighlightColor { get; set; }
		public Image NormalImage { get; set; }
		public Image HottrackImage { get; set; }
		public Image PressedImage { get; set; }
		/// <summary>
		/// Draws the image alone, without the text.
		/// </summary>
		public bool OnlyShowBitmap { get; set; }
		public eTextAlign TextAlign { get; set; }

		public string ToolTip
		{
			get { return toolTip; }
			set
			{
				toolTip = value;
				if (toolTipWindow == null && value != null)
					toolTipWindow = new ToolTip();
				if (toolTipWindow != null)
					toolTipWindow.SetToolTip(this, value);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			hot = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			hot = false;
			pressed = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			pressed = e.Button == MouseButtons.Left;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			pressed = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			Invalidate();
			base.OnEnabledChanged(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Image image = NormalImage;
			if (Enabled && pressed && PressedImage != null)
				image = PressedImage;
			else if (Enabled && hot && HottrackImage != null)
				image = HottrackImage;

			if (Enabled && hot && HighlightColor.A != 0)
				using (Brush brush = new SolidBrush(HighlightColor))
					e.Graphics.FillRectangle(brush, ClientRectangle);
			if (image != null)
			{
				Rectangle place = new Rectangle((Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
				if (Enabled)
					e.Graphics.DrawImage(image, place);
				else
					ControlPaint.DrawImageDisabled(e.Graphics, image, place.X, place.Y, BackColor);
			}
			if (!OnlyShowBitmap && !string.IsNullOrEmpty(Text))
				TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && toolTipWindow != null)
				toolTipWindow.Dispose();
			base.Dispose(disposing);
		}
	}
}
