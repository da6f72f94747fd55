/*
 * Builds the modeless window that shows a folder's permission table. A custom list view is created
 * in code and placed in a panel framed by thin padding panels. It shares an image list whose
 * positions the public constants name. The controller sets the title and fills the list through
 * the ListView accessor before showing it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using NORSALIO.WS;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.ExtListView;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	public class PermissionsDialog : Form
	{
		/// <summary>
		/// Indices into the image list: 0 is the granted mark, and 1 to 4 are the row-kind icons
		/// the controller picks for each permission type.
		/// </summary>
		public const int CheckedIconIndex = 0;
		public const int PermUserThisFolder = 1;
		public const int PermUserUpFolder = 2;
		public const int PermGroupThisFolder = 3;
		public const int PermGroupUpFolder = 4;

		// UI
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Panel topPanel;
		private System.Windows.Forms.Panel leftPanel;
		private System.Windows.Forms.Panel rightPanel;
		private System.Windows.Forms.Panel centerPanel;
		private System.Windows.Forms.ImageList imageList;

		// other
		private NORSALIO.Common.GUI.ExtListView.ExtListView listView = new NORSALIO.Common.GUI.ExtListView.ExtListView();
		private System.ComponentModel.IContainer components;
		
		public PermissionsDialog()
		{
			InitializeComponent();
			InitListView();
		}

		public string FolderName
		{
			set 
			{
				// For example, "Reports" becomes "Reports - Permission Details".
				Text = value + " - Permission Details";
			}
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
				{
					// The container owns the image list, so the list is released here.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		public NORSALIO.Common.GUI.ExtListView.ExtListView ListView
		{
			get { return listView; }
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PermissionsDialog));
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.closeButton = new System.Windows.Forms.Button();
			this.topPanel = new System.Windows.Forms.Panel();
			this.leftPanel = new System.Windows.Forms.Panel();
			this.rightPanel = new System.Windows.Forms.Panel();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.centerPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 190);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(625, 32);
			this.statusBar.TabIndex = 2;
			// 
			// closeButton
			// 
			this.closeButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(537, 193);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 3;
			this.closeButton.Text = "Close";
			this.closeButton.Click += new System.EventHandler(this.OnClickClose);
			// 
			// topPanel
			// 
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topPanel.Location = new System.Drawing.Point(0, 0);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(625, 4);
			this.topPanel.TabIndex = 4;
			// 
			// leftPanel
			// 
			this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftPanel.Location = new System.Drawing.Point(0, 4);
			this.leftPanel.Name = "leftPanel";
			this.leftPanel.Size = new System.Drawing.Size(4, 186);
			this.leftPanel.TabIndex = 5;
			// 
			// rightPanel
			// 
			this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightPanel.Location = new System.Drawing.Point(621, 4);
			this.rightPanel.Name = "rightPanel";
			this.rightPanel.Size = new System.Drawing.Size(4, 186);
			this.rightPanel.TabIndex = 6;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "");
			this.imageList.Images.SetKeyName(5, "up.gif");
			this.imageList.Images.SetKeyName(6, "down.gif");
			// 
			// centerPanel
			// 
			this.centerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.centerPanel.Location = new System.Drawing.Point(4, 4);
			this.centerPanel.Name = "centerPanel";
			this.centerPanel.Size = new System.Drawing.Size(617, 186);
			this.centerPanel.TabIndex = 7;
			// 
			// PermissionsDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(625, 222);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.centerPanel);
			this.Controls.Add(this.rightPanel);
			this.Controls.Add(this.leftPanel);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.topPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(616, 216);
			this.Name = "PermissionsDialog";
			this.Text = "PermissionsDialog";
			this.ResumeLayout(false);

		}
		#endregion

		private void InitListView()
		{
			listView.Dock = DockStyle.Fill;
			listView.Location = new System.Drawing.Point(4,4);
			listView.Name ="listView";
			listView.Size = new System.Drawing.Size(672,225);
			listView.TabIndex = 7;
			listView.View = View.Details;
			listView.GridLines = true;
			this.centerPanel.Controls.Add(listView);
			// The list view is added to the fill panel before the image list is bound and the sort
			// icons are set.
			BindImageList.To( listView, imageList, null );

			// Positions 5 and 6 hold the up and down arrows named in the image list set-up.
			listView.AscendingSortingIconIndex = 5;
			listView.DescendingSortingIconIndex = 6;
		}

		/// <summary>
		/// Wired to the Close button, which is also the form's cancel button, so Escape closes the
		/// window too.
		/// </summary>
		private void OnClickClose(object sender, EventArgs e)
		{
			Close();
		}
	}
}
