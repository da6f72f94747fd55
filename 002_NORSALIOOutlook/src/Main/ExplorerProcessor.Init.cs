using NORSALIO.Common.Utils;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Main
{
	using Outlook = Microsoft.Office.Interop.Outlook;

	/// <summary>
	/// Binds the processor to its explorer window: the window's events drive the processor's
	/// events, and the GUI is built once the window has finished opening (through the invoker).
	/// </summary>
	public partial class ExplorerProcessor
	{
		public void Init(Outlook.Explorer newExplorer)
		{
			explorer = newExplorer;
			events = (Outlook.ExplorerEvents_10_Event)newExplorer;
			events.Activate += OnActivate;
			events.Deactivate += OnDeactivate;
			events.Close += OnClose;
			events.SelectionChange += OnSelectionChange;
			events.FolderSwitch += OnFolderSwitch;
			events.BeforeFolderSwitch += OnBeforeFolderSwitch;
			foldersController.FolderChanged += OnChangeTHRUFolder;
			invoker.BeginInvoke(new NoArgsAction(FinalInitialize), null);
		}

		public void Dispose()
		{
			foldersController.FolderChanged -= OnChangeTHRUFolder;
			if (events != null)
			{
				events.Activate -= OnActivate;
				events.Deactivate -= OnDeactivate;
				events.Close -= OnClose;
				events.SelectionChange -= OnSelectionChange;
				events.FolderSwitch -= OnFolderSwitch;
				events.BeforeFolderSwitch -= OnBeforeFolderSwitch;
				events = null;
			}
			Safe.Dispose(actions);
			Safe.Dispose(gui);
			Com.Object(explorer).Dispose();
			explorer = null;
		}
	}
}
