/*
 * A user control with a caption strip above a double-buffered, label-editable tree view. The
 * caption strip is a group box holding a label and a close button. Outside code drives the tree,
 * close button and image list through the exposed properties. Layout is done by hand in DoLayout,
 * which runs on every resize and whenever the caption is toggled. The tree's background turns grey
 * while the control is disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.WS;
using NORSALIO.Platform;
using NSPAControls;

namespace NORSALIO.TransferManager.Explorer
{
	/// <summary>
	/// Summary description for FoldersPane.
	/// </summary>
	public class FoldersPane : UserControl, IFoldersPane
	{
		private DoubleBufferedTreeView treeView;

		private System.Windows.Forms.GroupBox groupBox;
		private System.Windows.Forms.Label foldersLabel;

		private ImageList imageList;
		private System.ComponentModel.IContainer components;
		private ContextMenu contextMenu;
		private NSButton buttonClose;

		public NSButton CloseButton
		{
			get { return buttonClose; }
		}

		public TreeView FoldersTreeView
		{
			get { return treeView; }
		}

		public IImageListAdapter ImageList
		{
			get { return DotNetImageList.Adapt(imageList); }
		}

		/// <summary>
		/// Only read by DoLayout, so a change shows after the next resize or caption toggle.
		/// </summary>
		private bool leftBorder = false;

		public bool ShowLeftBorder
		{
			get { return leftBorder; }
			set { leftBorder = value; }
		}

		public bool ShowCaption
		{
			get { return groupBox.Visible; }
			set
			{
				groupBox.Visible = value;
				// Height is 28 with the caption and 6 without. DoLayout subtracts 6, so a hidden
				// caption gives the tree a top of 0, and a shown one gives 22.
				groupBox.Size = new Size(groupBox.Size.Width, value ? 28 : 6);
				DoLayout();
			}
		}

		public FoldersPane()
		{
			InitializeComponent();

			BindImageList.To(treeView, imageList);
			treeView.DoubleBuffered = true;

			// Overrides the value of 0 set by InitializeComponent.
			treeView.SelectedImageIndex = -1;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FoldersPane));
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.foldersLabel = new System.Windows.Forms.Label();
			this.buttonClose = new NSPAControls.NSButton();
			this.treeView = new NORSALIO.Common.GUI.DoubleBufferedTreeView();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			//
			// imageList
			//
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			//
			// groupBox
			//
			this.groupBox.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox.Controls.Add(this.foldersLabel);
			this.groupBox.Controls.Add(this.buttonClose);
			this.groupBox.Location = new System.Drawing.Point(64, 32);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(248, 28);
			this.groupBox.TabIndex = 3;
			this.groupBox.TabStop = false;
			//
			// foldersLabel
			//
			this.foldersLabel.Image = ((System.Drawing.Image)(resources.GetObject("foldersLabel.Image")));
			this.foldersLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.foldersLabel.Location = new System.Drawing.Point(55, 8);
			this.foldersLabel.Name = "foldersLabel";
			this.foldersLabel.Size = new System.Drawing.Size(80, 20);
			this.foldersLabel.TabIndex = 1;
			this.foldersLabel.Text = "Folders";
			this.foldersLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// buttonClose
			//
			this.buttonClose.ButtonForm = NSPAControls.eButtonForm.None;
			this.buttonClose.HighlightColor = System.Drawing.Color.Transparent;
			this.buttonClose.HottrackImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.HottrackImage")));
			this.buttonClose.Location = new System.Drawing.Point(180, 11);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.NormalImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.NormalImage")));
			this.buttonClose.OnlyShowBitmap = false;
			this.buttonClose.PressedImage = ((System.Drawing.Image)(resources.GetObject("buttonClose.PressedImage")));
			this.buttonClose.Size = new System.Drawing.Size(16, 16);
			this.buttonClose.TextAlign = NSPAControls.eTextAlign.Center_Center;
			this.buttonClose.ToolTip = null;
			//
			// treeView
			//
			this.treeView.AllowDrop = true;
			this.treeView.BackColor = System.Drawing.SystemColors.Window;
			this.treeView.ContextMenu = this.contextMenu;
			this.treeView.DoubleBuffered = true;
			this.treeView.HideSelection = false;
			this.treeView.ImageIndex = 0;
			this.treeView.Indent = 19;
			this.treeView.ItemHeight = 16;
			this.treeView.LabelEdit = true;
			this.treeView.Location = new System.Drawing.Point(64, 58);
			this.treeView.Name = "treeView";
			this.treeView.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.treeView.SelectedImageIndex = 0;
			this.treeView.ShowLines = false;
			this.treeView.ShowRootLines = false;
			this.treeView.Size = new System.Drawing.Size(160, 297);
			this.treeView.TabIndex = 1;
			//
			// FoldersPane
			//
			this.Controls.Add(this.groupBox);
			this.Controls.Add(this.treeView);
			this.Name = "FoldersPane";
			this.Size = new System.Drawing.Size(352, 456);
			this.Resize += new System.EventHandler(OnResize);
			this.EnabledChanged += new System.EventHandler(OnEnabledChange);
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void OnEnabledChange(object sender, EventArgs e)
		{
			if (!Enabled)
			{
				treeView.BackColor = SystemColors.Control;
			}
			else
			{
				treeView.BackColor = SystemColors.Window;
			}
		}

		private void OnResize(object sender, EventArgs e)
		{
			DoLayout();
		}

		private void DoLayout()
		{
			// The box is moved up 4 pixels so its top border sits above the control's visible
			// area.
			groupBox.Location = new Point(0, -4);
			groupBox.Size = new Size(ClientSize.Width, groupBox.Size.Height);
			// Example: a height of 28 puts the box at -4..24 and the tree at y 22, so the tree
			// covers the box's bottom edge; without leftBorder the tree shifts to x -1.
			int groupBoxEnd = groupBox.Size.Height - 6;
			treeView.Location = new Point(leftBorder ? 0 : -1, groupBoxEnd);
			treeView.Size = new Size(ClientSize.Width, ClientSize.Height - groupBoxEnd);
			foldersLabel.Location = new Point(3, 7);
			foldersLabel.Size = new Size(foldersLabel.Size.Width, groupBox.Size.Height - 10);
			// Keeps the close button 3 pixels from the right edge for any width.
			buttonClose.Location = new Point(groupBox.Size.Width - buttonClose.Width - 3, 7);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
