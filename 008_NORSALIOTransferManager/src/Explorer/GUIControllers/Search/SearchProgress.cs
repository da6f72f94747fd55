using System.Windows.Forms;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Search
{
	/// <summary>
	/// Marquee bar shown while a search runs.
	/// </summary>
	public class SearchProgress : ProgressBar
	{
		public SearchProgress()
		{
			Style = ProgressBarStyle.Marquee;
			Visible = false;
		}

		public void Start()
		{
			Visible = true;
		}

		public void Stop()
		{
			Visible = false;
		}
	}
}
