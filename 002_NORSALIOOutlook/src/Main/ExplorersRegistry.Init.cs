using Microsoft.Office.Interop.Outlook;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Main
{
	/// <summary>
	/// Watches the host's explorers: every new one gets a processor (OnNewExplorer). Dispose lets
	/// the explorers go and disposes the processors.
	/// </summary>
	public partial class ExplorersRegistry
	{
		public void Init(Application app)
		{
			explorers = app.Explorers;
			explorers.NewExplorer += OnNewExplorer;
		}

		public void Dispose()
		{
			if (explorers != null)
			{
				explorers.NewExplorer -= OnNewExplorer;
				Com.Object(explorers).Dispose();
				explorers = null;
			}
			timer.Dispose();
			foreach (IExplorerProcessor processor in processors.ToArray())
				OnExplorerClose(processor);
			active = null;
		}
	}
}
