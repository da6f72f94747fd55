/*
 * A label that resizes its height to fit its wrapped text. A text change sets a flag, and the next
 * paint measures the text at the current width and sets the height to the measured height plus 6
 * pixels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI
{
	public class AutoSizedText : Label
	{
		private bool textChanged = false;

		System.ComponentModel.IContainer components = null;

		public AutoSizedText()
		{
			InitializeComponent();
		}

		public AutoSizedText(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (textChanged)
			{
				SizeF size = e.Graphics.MeasureString(this.Text, this.Font, this.Width);
				this.Height = (int) size.Height + 6;
				// Clearing the flag means later paints, including any caused by this resize, skip
				// measuring until the text changes again.
				textChanged = false;
			}

			base.OnPaint(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			textChanged = true;
			base.OnTextChanged(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();


			this.AutoSize = false;
		}
	}
}
