namespace NORSALIO.Outlook.Main
{
	/// <summary>
	/// Layer over ExplorerProcessor, provides abstraction from ActiveExplorer trait
	/// </summary>
	public interface IExplorersRegistry
	{
		/// <summary>
		/// ExplorerProcessor for currently active Explorer, null if no Explorers
		/// exist or no Explorer is currently active
		/// </summary>
		IExplorerProcessor ActiveExplorer { get; }

		/// <summary>
		/// True if THRU folder is currently selected
		///    or no Explorers are opened
		///    or no Explorer is currently active
		/// </summary>
		bool THRUFolderSelected { get; }
	}
}
