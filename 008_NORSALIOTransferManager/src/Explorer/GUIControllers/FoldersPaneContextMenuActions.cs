/*
 * Holds one public action slot for each folders-pane context-menu command; this class never
 * creates or assigns the actions itself.
 */
using NORSALIO.Common.GUI;

namespace NORSALIO.TransferManager.Explorer.GUIControllers
{
	public class FoldersPaneContextMenuActions
	{
		public IAction collapseExpand;
		public IAction send;
		public IAction download;
		public IAction uploadFiles;
		public IAction uploadFolders;
		public IAction delete;
		public IAction rename;
		public IAction refresh;
		public IAction properties;
	}
}
