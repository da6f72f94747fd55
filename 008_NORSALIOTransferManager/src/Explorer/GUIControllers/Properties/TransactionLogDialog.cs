/*
 * A resizable tool-window dialog that shows rows in an ExtListView filling its center panel. Thin
 * top, left and right panels frame the list, and a status bar and Close button sit below it.
 * InitializeComponent builds the layout first, then the constructor adds the list view and binds
 * the image list to it. Callers fill and read rows through the ListView property.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.ExtListView;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	/// <summary>
	/// Windows.Forms dialog for viewing transaction log.
	/// </summary>
	public class TransactionLogDialog : Form
	{
		private Panel topPanel;
		private StatusBar statusBar;
		private Panel leftPanel;
		private Panel rightPanel;
		private Panel centerPanel;
		private Button buttonClose;
		private NORSALIO.Common.GUI.ExtListView.ExtListView listView;
		private System.Windows.Forms.ImageList imageList;
		private IContainer components;

		public NORSALIO.Common.GUI.ExtListView.ExtListView ListView
		{
			get
			{
				return this.listView;
			}
		}

		public TransactionLogDialog()
		{
			InitializeComponent();
			// This must run after InitializeComponent, because it needs centerPanel and imageList
			// to exist already.
			CreateListView(this.centerPanel);
		}

		private void CreateListView(Panel panel)
		{
			this.listView = new NORSALIO.Common.GUI.ExtListView.ExtListView();
			this.listView.Dock = DockStyle.Fill;
			this.listView.FullRowSelect = true;
			this.listView.GridLines = false;
			this.listView.Location = new System.Drawing.Point(0, 0);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(492, 443);
			this.listView.TabIndex = 0;
			this.listView.View = View.Details;
			this.listView.AllowColumnReorder = false;
			this.listView.HeaderStyle = ColumnHeaderStyle.Clickable;
			panel.Controls.Add(this.listView);
			// imageList is created in InitializeComponent with icons from the form's resources, so
			// binding it here only works in this order.
			BindImageList.To(listView, imageList, null);
		}

		/// <summary>
		/// imageList was constructed with the components container, so disposing the container
		/// releases it; base.Dispose disposes the controls added to the form.
		/// </summary>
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransactionLogDialog));
			this.topPanel = new System.Windows.Forms.Panel();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.leftPanel = new System.Windows.Forms.Panel();
			this.rightPanel = new System.Windows.Forms.Panel();
			this.centerPanel = new System.Windows.Forms.Panel();
			this.buttonClose = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			//
			// topPanel
			// 
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topPanel.Location = new System.Drawing.Point(0, 0);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(465, 2);
			this.topPanel.TabIndex = 0;
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 200);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(465, 40);
			this.statusBar.TabIndex = 1;
			// 
			// leftPanel
			// 
			this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftPanel.Location = new System.Drawing.Point(0, 2);
			this.leftPanel.Name = "leftPanel";
			this.leftPanel.Size = new System.Drawing.Size(2, 198);
			this.leftPanel.TabIndex = 2;
			// 
			// rightPanel
			// 
			this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightPanel.Location = new System.Drawing.Point(463, 2);
			this.rightPanel.Name = "rightPanel";
			this.rightPanel.Size = new System.Drawing.Size(2, 198);
			this.rightPanel.TabIndex = 3;
			// 
			// centerPanel
			// 
			this.centerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.centerPanel.Location = new System.Drawing.Point(2, 2);
			this.centerPanel.Name = "centerPanel";
			this.centerPanel.Size = new System.Drawing.Size(461, 198);
			this.centerPanel.TabIndex = 4;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(377, 208);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(72, 24);
			this.buttonClose.TabIndex = 5;
			this.buttonClose.Text = "Close";
			this.buttonClose.Click += new System.EventHandler(this.OnClickClose);
			//
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			// 
			// TransactionLogDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(465, 240);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.centerPanel);
			this.Controls.Add(this.rightPanel);
			this.Controls.Add(this.leftPanel);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.topPanel);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(448, 264);
			this.Name = "TransactionLogDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "TransactionLog";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// buttonClose is also the form's CancelButton with DialogResult.Cancel, so Escape closes
		/// the dialog as well.
		/// </summary>
		private void OnClickClose(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
