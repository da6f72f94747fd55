/*
 * Creates the folders-pane context menu items as fields and labels them; "&" marks each access key
 * and the text "-" makes an item a separator. The constructor sets each top-level item's Index and
 * Text, gives Refresh an F5 shortcut shown in the menu, and then nests the upload-files and
 * upload-folders items under Upload. Items returns the top-level items in its own order, which
 * differs from the Index values set in the constructor.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.TransferManager.Explorer.GUIControllers
{
	public class FoldersPaneContextMenuItems
	{
		public MenuItem toggle = new MenuItem();
		public MenuItem separator1 = new MenuItem();
		public MenuItem send = new MenuItem();
		public MenuItem download = new MenuItem();
		public MenuItem upload = new MenuItem();
		public MenuItem uploadFiles = new MenuItem();
		public MenuItem uploadFolders = new MenuItem();
		public MenuItem separator2 = new MenuItem();
		public MenuItem delete = new MenuItem();
		public MenuItem rename = new MenuItem();
		public MenuItem separator3 = new MenuItem();
		public MenuItem refresh = new MenuItem();
		public MenuItem separator4 = new MenuItem();
		public MenuItem properties = new MenuItem();

		public FoldersPaneContextMenuItems() {
			this.toggle.Index = 0;
			this.toggle.Text = "Collapse/Expand";

			//
			// separator1
			//
			this.separator1.Index = 1;
			this.separator1.Text = "-";

			//
			// send
			//
			this.send.Index = 2;
			this.send.Text = "&Send THRU...";

			//
			// download
			//
			this.download.Index = 3;
			this.download.Text = "&Download...";

			//
			// upload
			//
			this.upload.Index = 4;
			this.upload.Text = "&Upload";

			//
			// separator2
			//
			this.separator2.Index = 5;
			this.separator2.Text = "-";

			//
			// delete
			//
			this.delete.Index = 6;
			this.delete.Text = "&Delete";

			//
			// rename
			//
			this.rename.Index = 7;
			this.rename.Text = "Re&name";

			//
			// separator3
			//
			this.separator3.Index = 8;
			this.separator3.Text = "-";

			//
			// refresh
			//
			this.refresh.Index = 9;
			this.refresh.Text = "&Refresh";
			this.refresh.Shortcut = Shortcut.F5;
			this.refresh.ShowShortcut = true;

			//
			// separator4
			//
			this.separator4.Index = 10;
			this.separator4.Text = "-";

			//
			// properties
			//
			this.properties.Index = 11;
			this.properties.Text = "&Properties";

			SetupUploadSubmenu();
		}

		/// <summary>
		/// The two upload items get Text but no Index; their order comes from the order in which
		/// they are added to Upload's submenu.
		/// </summary>
		private void SetupUploadSubmenu() {
			this.uploadFiles.Text = "F&iles to this Folder...";
			this.uploadFolders.Text = "&Folders to this Folder...";

			this.upload.MenuItems.Add(this.uploadFiles);
			this.upload.MenuItems.Add(this.uploadFolders);
		}

		/// <summary>
		/// Each call returns a new array over the same MenuItem instances. The two upload sub-items
		/// are left out because they belong to Upload's submenu.
		/// </summary>
		public MenuItem[] Items {
			get {
				return new MenuItem[] {
					this.toggle,
					this.separator1,
					this.refresh,
					this.separator2,
					this.send,
					this.download,
					this.upload,
					this.separator3,
					this.delete,
					this.rename,
					this.separator4,
					this.properties
				};
			}
		}
	}
}
