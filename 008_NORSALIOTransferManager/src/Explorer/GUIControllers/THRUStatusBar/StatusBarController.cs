using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Browser;
using NORSALIO.Browser.Model;
using NORSALIO.TransferManager.Explorer.GUIControllers.Properties;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.THRUStatusBar
{
	/// <summary>
	/// Shows in the explorer's status bar how many entries are selected, or how many the current
	/// folder holds when nothing is selected, and the size of the files among them.
	/// </summary>
	public class StatusBarController : IStatusBarController
	{
		private readonly IExplorerMediator explorer;
		private StatusBar statusBar;

		public StatusBarController(IExplorerMediator explorer)
		{
			this.explorer = explorer;
		}

		public void Init(StatusBar statusBar)
		{
			this.statusBar = statusBar;
			explorer.SelectionProvider.SelectionChanged += OnSelectionChanged;
		}

		private void OnSelectionChanged(Selection selection)
		{
			IList<IModelEntry> entries = selection.SelectedItems;
			string what = "selected";
			if (selection.IsEmpty && selection.Parent != null)
			{
				entries = explorer.Model.GetChildren(selection.Parent);
				what = "";
			}
			long size = 0;
			foreach (IModelEntry entry in entries)
			{
				IFile file = entry as IFile;
				if (file != null) size += file.Size;
			}
			statusBar.Panels[(int)StatusBarPanels.MAIN].Text =
				(entries.Count + (entries.Count == 1 ? " object " : " objects ") + what).Trim();
			statusBar.Panels[(int)StatusBarPanels.SIZE].Text = PropertiesFormatUtils.FormatSize(size);
		}

		public void Dispose()
		{
			explorer.SelectionProvider.SelectionChanged -= OnSelectionChanged;
		}
	}
}
