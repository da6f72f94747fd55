using System.Windows.Forms;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Search
{
	/// <summary>
	/// Collection of widgets for searching purposes.
	/// </summary>
	public class SearchControls
	{
		/// <summary>
		/// Holds the widgets passed in by the caller; this class never creates or disposes them.
		/// </summary>
		ComboBox searchBox;
		Button searchButton;
		SearchProgress searchProgress;
		SearchPanel searchPanel;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public SearchControls(ComboBox searchBox, Button searchButton, 
		                      SearchPanel searchPanel, SearchProgress searchProgress)
		{
			// No checks are made; each property returns exactly what was passed here.
			this.searchBox		= searchBox;
			this.searchButton	= searchButton;
			this.searchPanel	= searchPanel;
			this.searchProgress = searchProgress;
		}

		/// <summary>
		/// Textbox for a search string input.
		/// </summary>
		public ComboBox SearchBox
		{
			get { return searchBox; }
		}

		/// <summary>
		/// A pushbutton for a search execution.
		/// </summary>
		public Button SearchButton
		{
			get { return searchButton; }
		}

		/// <summary>
		/// Search progress control.
		/// </summary>
		public SearchProgress SearchProgress
		{
			get { return searchProgress; }
		}

		/// <summary>
		/// Search panel containing all controls.
		/// </summary>
		public SearchPanel SearchPanel
		{
			get { return searchPanel; }
		}
	}
}
