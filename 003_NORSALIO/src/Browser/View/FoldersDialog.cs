/*
 * Folder selection form built around a tree, with OK and Cancel buttons and a create-folder button
 * that starts hidden. Its tree, image list adapter and buttons are exposed so callers can fill the
 * tree and handle clicks. The constructor builds the layout, binds the image list to the tree and
 * wraps it in an adapter. Key releases go to the browser controller, so Explorer must be set
 * before the form gets key input.
 */
using System.Windows.Forms;
using NORSALIO.Browser.Controller;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;

namespace NORSALIO.Browser.View
{
	/// <summary>
	/// Folder Selection Dialog for Thru Explorer. Can be used for accepting drop drag of files and
	/// folders on node or for letting user select target folder to copy/move items to.
	/// </summary>
	public class FoldersDialog : Form
	{
		private ImageList imageList;

		private IImageListAdapter imageListAdapter;
		private IBrowserFacade explorer;

		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Panel leftPanel;
		private System.Windows.Forms.Panel rightPanel;
		private System.Windows.Forms.Label topLabel;
		private DoubleBufferedTreeView foldersTree;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Label bottomLabel;
		private System.Windows.Forms.Panel bottomPanel;
		private System.ComponentModel.IContainer components;
		private Button createButton;

		public FoldersDialog()
		{
			InitializeComponent();
			// Must come after InitializeComponent, which creates the tree and the image list.
			BindImageList.To(foldersTree, imageList);
			imageListAdapter = DotNetImageList.Adapt(foldersTree.ImageList);
			// Callers that support folder creation must show it themselves through CreateButton.
			createButton.Visible = false;
		}

		public IBrowserFacade Explorer
		{
			set { explorer = value; }
		}

		public Button OkButton
		{
			get { return okButton; }
		}

		public Button CreateButton
		{
			get { return createButton; }
		}

		/// <summary>
		/// Text displayed in the caption bar of the dialog
		/// </summary>
		public string Caption
		{
			get { return topLabel.Text; }
			set { topLabel.Text = value; }
		}

		/// <summary>
		/// <c>TreeView</c> control to use to browse for folders
		/// </summary>
		public TreeView FoldersTree
		{
			get { return foldersTree; }
		}

		/// <summary>
		/// <c>ImageListAdapter</c> class
		/// </summary>
		public IImageListAdapter ImageList
		{
			get { return imageListAdapter; }
		}

		/// <summary>
		/// Use or not the keyboard ENTER short cut to trigger OK event.
		/// </summary>
		public bool UseAcceptButton
		{
			set
			{
				// Turning it off also clears the OK button's dialog result, so clicking OK no
				// longer closes the form on its own and the caller must handle the click.
				AcceptButton = value ? okButton : null;
				okButton.DialogResult = value ? DialogResult.OK : DialogResult.None;
			}
		}

		/// <summary>
		/// Catch ENTER and ESCAPE, send to Explorer for processing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnKeyUp(object sender, KeyEventArgs e)
		{
			// KeyPreview is on, so this handler sees keys released anywhere in the form, and
			// explorer stays null until Explorer is set.
			explorer.Controller.AcceptShortcut(e);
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FoldersDialog));
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.leftPanel = new System.Windows.Forms.Panel();
			this.rightPanel = new System.Windows.Forms.Panel();
			this.topLabel = new System.Windows.Forms.Label();
			this.foldersTree = new NORSALIO.Common.GUI.DoubleBufferedTreeView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.bottomLabel = new System.Windows.Forms.Label();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.createButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 405);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(472, 61);
			this.statusBar.TabIndex = 0;
			// 
			// leftPanel
			// 
			this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftPanel.Location = new System.Drawing.Point(0, 0);
			this.leftPanel.Name = "leftPanel";
			this.leftPanel.Size = new System.Drawing.Size(12, 405);
			this.leftPanel.TabIndex = 1;
			// 
			// rightPanel
			// 
			this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightPanel.Location = new System.Drawing.Point(460, 0);
			this.rightPanel.Name = "rightPanel";
			this.rightPanel.Size = new System.Drawing.Size(12, 405);
			this.rightPanel.TabIndex = 2;
			// 
			// topLabel
			// 
			this.topLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topLabel.Location = new System.Drawing.Point(12, 0);
			this.topLabel.Name = "topLabel";
			this.topLabel.Size = new System.Drawing.Size(448, 23);
			this.topLabel.TabIndex = 3;
			this.topLabel.Text = "Select the folder where you want to move files and folders to. Then click the Move" +
				" button.";
			this.topLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// foldersTree
			// 
			this.foldersTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.foldersTree.DoubleBuffered = true;
			this.foldersTree.HideSelection = false;
			this.foldersTree.ImageIndex = 0;
			this.foldersTree.Location = new System.Drawing.Point(12, 23);
			this.foldersTree.Name = "foldersTree";
			this.foldersTree.SelectedImageIndex = 0;
			this.foldersTree.ShowNodeToolTips = true;
			this.foldersTree.Size = new System.Drawing.Size(448, 372);
			this.foldersTree.TabIndex = 5;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "Closed_Root_16.ico");
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(364, 434);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 9;
			this.cancelButton.Text = "&Cancel";
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(283, 434);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 8;
			this.okButton.Text = "&OK";
			// 
			// bottomLabel
			// 
			this.bottomLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bottomLabel.Location = new System.Drawing.Point(8, 410);
			this.bottomLabel.Name = "bottomLabel";
			this.bottomLabel.Size = new System.Drawing.Size(221, 21);
			this.bottomLabel.TabIndex = 5;
			this.bottomLabel.Text = "To view subfolders, click a plus sign above.";
			// 
			// bottomPanel
			// 
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Location = new System.Drawing.Point(12, 395);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new System.Drawing.Size(448, 10);
			this.bottomPanel.TabIndex = 10;
			// 
			// createButton
			// 
			this.createButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.createButton.Location = new System.Drawing.Point(12, 434);
			this.createButton.Name = "createButton";
			this.createButton.Size = new System.Drawing.Size(120, 23);
			this.createButton.TabIndex = 11;
			this.createButton.Text = "&Make New Folder...";
			this.createButton.UseVisualStyleBackColor = true;
			// 
			// FoldersDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(472, 466);
			this.Controls.Add(this.createButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.foldersTree);
			this.Controls.Add(this.bottomLabel);
			this.Controls.Add(this.bottomPanel);
			this.Controls.Add(this.topLabel);
			this.Controls.Add(this.rightPanel);
			this.Controls.Add(this.leftPanel);
			this.Controls.Add(this.statusBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(480, 424);
			this.Name = "FoldersDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Move Folders and Files";
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			this.ResumeLayout(false);

		}
	}
}
