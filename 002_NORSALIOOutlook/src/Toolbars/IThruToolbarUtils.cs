using Microsoft.Office.Core;
using NORSALIO.Outlook.Main;
using NORSALIO.Outlook.Main.Form;

namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Represents utilities that create and manipulate NORSALIO buttons on Outlook toolbars.
	/// </summary>
	public interface IThruToolbarUtils
	{
		/// <summary>
		/// Adds Have-Thru-Item button controls to new email inspector's standard toolbar.
		/// </summary>
		NewMessageButtons CreateNORSALIONewMessageButtons(CommandBars toolbars);

		/// <summary>
		/// Adds Have-Thru-Item buttons to THRU Mail Form inspector's toolbar.
		/// </summary>
		/// <param name="toolbars">NORSALIO forms' inspector toolbars obtained from event args on inspector create.</param>
		NORSALIOMailFormButtons CreateNORSALIOMailFormButtons(CommandBars toolbars);

		/// <summary>
		/// Returns STD form's insert button unwraped into IOLButton.
		/// </summary>
		/// <param name="toolbars">Pointer to Outlook COM CommandBars.</param>
		/// <returns>Obtained button.</returns>
		IOLButton GetStdInsertButton(CommandBars toolbars);

		/// <summary>
		/// Shows standard form buttons.
		/// </summary>
		/// <param name="toolbars">Pointer to Outlook COM CommandBars.</param>
		void ShowStdInsertButtons(CommandBars toolbars);
	
		/// <summary>
		/// Hides standard form buttons.
		/// </summary>
		/// <param name="toolbars">Pointer to Outlook COM CommandBars.</param>
		void HideStdInsertButtons(CommandBars toolbars);

		/// <summary>
		/// Creates three pane "NORSALIO" toolbar with common NORSALIO buttons.
		/// </summary>
		/// <param name="toolbars">Pointer to Inspector.CommandBars.</param>
		/// <param name="position">Position where to insert new menu command.</param>
		ExplorerMenuButtons CreateExplorerMenuButtons(CommandBars toolbars, int position);
	}
}
