using System;
using System.Drawing;
using Drawing = System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Windows = System.Windows.Forms;
using System.ComponentModel;

namespace NORSALIO.Common.GUI {
    /// <summary>
    /// Summary description for RoundedPanel.
    /// </summary>
    public class RoundedPanel : DoubleBufferedPanel {
        private float cornerSize = 5;
        private Color borderColor = Color.Red;
        private float borderWidth = 1;

		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Construct new rounded panel
        /// </summary>
        public RoundedPanel() {
            InitializeComponent();

            // Set re-drawing style.
            // Mostly setting double-buffered drawing is important to prevent flickering
            this.SetStyle(Windows.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(Windows.ControlStyles.UserPaint, true);
            this.SetStyle(Windows.ControlStyles.DoubleBuffer, true);
            this.SetStyle(Windows.ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Get or set the corner size of the panel
        /// </summary>
        /// <exception cref="System.ArgumentException">
        /// If corner size is less or equal to 0
        /// </exception>
        public float CornerSize {
            get { return cornerSize; }
            set {
                if (value > 0) {
                    cornerSize = value;
                } else {
                    throw new ArgumentException("CornerSize must be greater then zero");
                }
            }
        }

        /// <summary>
        /// Gets or sets the border color
        /// </summary>
        public Color BorderColor {
            get { return borderColor; }
            set { borderColor = value; }
        }

        /// <summary>
        /// Gets or sets the border width
        /// </summary>
        public float BorderWidth {
            get { return borderWidth; }
            set { borderWidth = value; }
        }

        /// <summary>
        /// The whole client rectangle is cleared to the parent's colour, and Region is then cut
        /// down to the rounded shape. A null Parent throws here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            SmoothingMode smoothingMode = e.Graphics.SmoothingMode;
            // Anti-aliasing is turned on only for corners of at least 1. The caller's mode is
            // saved and restored at the end.
            if (cornerSize >= 1) {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            }
            e.Graphics.Clear(Parent.BackColor);
            GraphicsPath borderPath = GetBorderPath();

            e.Graphics.FillPath(new SolidBrush(BackColor), borderPath);

            // This is a copy, so widening it leaves borderPath intact for the fill and the region.
            GraphicsPath widedBorderPath = (GraphicsPath)borderPath.Clone();
            Pen borderPen = new Pen(borderColor, borderWidth);

            // panelRegion ends up as everything outside the shape and its border. The final Region
            // is its complement.
            Region panelRegion = new Region(ClientRectangle);
            panelRegion.Exclude(borderPath);

            if (borderWidth > 0) {
                widedBorderPath.Widen(borderPen);
                e.Graphics.FillPath(borderPen.Brush, widedBorderPath);
                panelRegion.Exclude(widedBorderPath);
            }
            // Exclude "anti-aliasing pixel". An alternative to exclude the border from the region is
            // to Widen it. This operation uses monochrome anti-aliasing, which often diffuses and blurs
            // the border in an undesirable way.
            borderPen.Width = 1;
            // This widens by one more pixel so the anti-aliased edge stays inside Region and is
            // not clipped.
            widedBorderPath.Widen(borderPen);
            panelRegion.Exclude(widedBorderPath);

            Region newRegion = new Region(ClientRectangle);
            newRegion.Exclude(panelRegion);
            Region = newRegion;
            
            // restore smothing mode
            e.Graphics.SmoothingMode = smoothingMode;
        }

        /// <summary>
        /// Each arc box is cornerSize*2 wide and inset by borderWidth. The offsets use
        /// cornerDiameter, so opposite corners also sit borderWidth from the far edges. For Width
        /// 100, borderWidth 1 and cornerSize 5, cornerDiameter is 12 and the right arc box spans x
        /// = 89 to 99.
        /// </summary>
        private GraphicsPath GetBorderPath() {
            float cornerDiameter = borderWidth*2 + cornerSize*2;
            GraphicsPath borderPath = new GraphicsPath();
            RectangleF ellipseRect = new RectangleF(
                borderWidth,
                borderWidth,
                cornerSize * 2,
                cornerSize * 2);

            borderPath.StartFigure();
            borderPath.AddArc(ellipseRect, 180, 90);
            ellipseRect.Offset(Width - cornerDiameter, 0);
            borderPath.AddArc(ellipseRect, 270, 90);
            ellipseRect.Offset(0, Height - cornerDiameter);
            borderPath.AddArc(ellipseRect, 0, 90);
            ellipseRect.Offset(-(Width - cornerDiameter), 0);
            borderPath.AddArc(ellipseRect, 90, 90);
            borderPath.CloseFigure();
            
            return borderPath;
        }
		#region dispose resource
		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}
    }
}
