using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Search
{
	/// <summary>
	/// Panel over the file list of the search folder: the search status, the time of the results
	/// and the progress of a running search.
	/// </summary>
	public class SearchPanel : UserControl
	{
		private readonly Label statusLabel = new Label();
		private readonly Label timeLabel = new Label();
		private readonly SearchProgress progress = new SearchProgress();

		public SearchPanel()
		{
			statusLabel.Dock = DockStyle.Top;
			statusLabel.Height = 24;
			statusLabel.Font = new Font(Font, FontStyle.Bold);
			timeLabel.Dock = DockStyle.Top;
			timeLabel.Height = 20;
			progress.Dock = DockStyle.Bottom;
			progress.Height = 16;
			Controls.Add(progress);
			Controls.Add(timeLabel);
			Controls.Add(statusLabel);
			Visible = false;
		}

		public SearchProgress Progress
		{
			get { return progress; }
		}

		public string Status
		{
			set { statusLabel.Text = value; }
		}

		public string ResultsTime
		{
			set { timeLabel.Text = value; }
		}
	}
}
