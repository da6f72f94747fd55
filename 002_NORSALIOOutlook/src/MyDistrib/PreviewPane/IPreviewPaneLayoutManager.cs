using NORSALIO.Distribution;

namespace NORSALIO.Outlook.MyDistrib.PreviewPane
{
	/// <summary>
	/// Service allowing to display preview pane-like GUI on the PreviewPaneWindow class.
	/// </summary>
	public interface IPreviewPaneLayoutManager
	{
		/// <summary>
		/// Initializes layout manager.
		/// </summary>
		/// <param name="layoutControls">Preview pane layout controls.</param>
		void Init(PreviewPaneLayoutControls layoutControls);

		/// <summary>
		/// Updates preview pane layout according to distribution info.
		/// </summary>
		/// <param name="info">Distribution info.</param>
		void UpdateLayout(IDistributionInfo info);
	
		/// <summary>
		/// Updates preview pane layout with MyDistrib-specific look upon failure.
		/// </summary>
		/// <param name="info">Distribution info.</param>
		/// <param name="errorMessage">Error message.</param>
		void UpdateLayoutOnError(IDistributionInfo info, string errorMessage);
	}
}
