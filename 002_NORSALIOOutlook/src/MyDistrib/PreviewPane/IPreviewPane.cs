using System;
using NORSALIO.Common;

namespace NORSALIO.Outlook.MyDistrib.PreviewPane
{
	/// <summary>
	/// Exposes services associated with opening distributions in Outlook preview pane.
	/// </summary>
	public interface IPreviewPane
	{
		/// <summary>
		/// Initializes preview pane class.
		/// </summary>
		/// <param name="userMessage">Common time-reminder user message operations.</param>
		/// <param name="invoker">Object implementing Invoked method.</param>
		/// <returns>Configuration used to run preview pane part of NORSALIO add-in.</returns>
		PreviewPaneUpdate Init(IUserMessage userMessage, System.ComponentModel.ISynchronizeInvoke invoker);
		
		/// <summary>
		/// Adds preview pane controls required by passed folder actions.
		/// </summary>
		/// <param name="folderActions">Actios that manipulates preview pane.</param>
		void AddControls(DistributionFolderActions folderActions);
	}
}
