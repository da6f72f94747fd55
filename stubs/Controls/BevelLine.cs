// Stand-in for the BevelLine control (Trustbridge.Windows.Controls, also named
// Norlanex.Windows.Controls): an etched separator line.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Trustbridge.Windows.Controls
{
	public class BevelLine : Control
	{
		private int angle;

		public BevelLine()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		/// <summary>
		/// Direction of the line in degrees: 0 runs down the control, 90 across it.
		/// </summary>
		public int Angle
		{
			get { return angle; }
			set
			{
				angle = value;
				Invalidate();
			}
		}

		/// <summary>
		/// A shadow line and, one pixel beside it, a highlight line through the control's centre.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			double radians = angle * Math.PI / 180;
			float dx = (float)Math.Sin(radians), dy = (float)Math.Cos(radians);
			float half = (float)Math.Sqrt(Width * Width + Height * Height) / 2;
			float cx = (Width - 1) / 2f, cy = (Height - 1) / 2f;
			// Offsets perpendicular to the line, so the highlight sits beside the shadow.
			float ox = Math.Abs(dy) < 0.5f ? 0 : 0.5f, oy = Math.Abs(dy) < 0.5f ? 0.5f : 0;
			e.Graphics.DrawLine(SystemPens.ControlDark, cx - dx * half - ox, cy - dy * half - oy, cx + dx * half - ox, cy + dy * half - oy);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, cx - dx * half + ox, cy - dy * half + oy, cx + dx * half + ox, cy + dy * half + oy);
			base.OnPaint(e);
		}
	}
}

namespace Norlanex.Windows.Controls
{
	/// <summary>The same control under its other name.</summary>
	public class BevelLine : Trustbridge.Windows.Controls.BevelLine
	{
	}
}
