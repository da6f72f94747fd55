/*
 * UserControl that displays a stock Windows icon chosen through DisplayIcon. Setting the property
 * destroys the previously loaded handle and loads the new icon by its numeric id with no module
 * instance. The icon is then made transparent, turned into a bitmap, and the control is resized to
 * the bitmap's size. The loaded handle is kept in iconHandle until the next change or disposal.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Platform;

namespace NORSALIO.Common.GUI
{
	public class SystemIcon : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox pbxImage;
		private System.Windows.Forms.Label label1;
		private IntPtr iconHandle = IntPtr.Zero;
		/// <summary>
		/// IconType.None means no image is shown.
		/// </summary>
		private IconType displayingIcon = IconType.None;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SystemIcon()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		[Category("Appearance")]
		public IconType DisplayIcon
		{
			get
			{
				return displayingIcon;
			}
			set
			{
				if (iconHandle != IntPtr.Zero)
					Win32.DestroyIcon(iconHandle);

				if (value != IconType.None)
				{
					// The enum value itself is passed as the resource id; a zero handle raises a
					// Win32Exception carrying the last Win32 error.
					iconHandle = Win32.LoadIcon(IntPtr.Zero, (int)value);
					if (iconHandle == IntPtr.Zero)
						throw new Win32Exception();
					Icon icon = Icon.FromHandle(iconHandle);
					icon = IconExtractorUtil.MakeTransparent(icon);
					Bitmap bitmap = Bitmap.FromHicon(icon.Handle);
					// The control takes the bitmap's exact pixel size.
					Width = bitmap.Width;
					Height = bitmap.Height;
					pbxImage.Image = bitmap;
				}
				else
				{
					pbxImage.Image = null;
				}
				this.displayingIcon = value;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null) 
			{
				if (iconHandle != IntPtr.Zero)
					Win32.DestroyIcon(iconHandle);
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pbxImage = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pbxImage)).BeginInit();
			this.SuspendLayout();
			// 
			// pbxImage
			// 
			this.pbxImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbxImage.Location = new System.Drawing.Point(0, 0);
			this.pbxImage.Name = "pbxImage";
			this.pbxImage.Size = new System.Drawing.Size(104, 85);
			this.pbxImage.TabIndex = 0;
			this.pbxImage.TabStop = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(43, 44);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "label1";
			// 
			// SystemIcon
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pbxImage);
			this.Name = "SystemIcon";
			this.Size = new System.Drawing.Size(104, 85);
			((System.ComponentModel.ISupportInitialize)(this.pbxImage)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
