/*
 * Event data that pairs the folder to display with the files-pane template saying which control
 * goes in which area; both are fixed at construction.
 */
using NORSALIO.Browser.Model;

namespace NORSALIO.Browser.View.FilesPane
{
	public class DisplayFolderEventArgs : System.EventArgs
	{
		private IFolder folder;
		private FilesPaneDisplayTemplate template;

		public DisplayFolderEventArgs(IFolder folder, FilesPaneDisplayTemplate template)
		{
			this.template = template;
			this.folder = folder;
		}
		public IFolder			Folder			{get{return folder;}}
		public FilesPaneDisplayTemplate Template		{get{return template;}}
	}
}
