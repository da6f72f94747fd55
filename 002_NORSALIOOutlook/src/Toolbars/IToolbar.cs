using System;
using Microsoft.Office.Core;

namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Represents interface for quick manipulation of toolbars.
	/// </summary>
	public interface IToolbar : IDisposable
	{
		/// <summary>
		/// Returns id of toolbar.
		/// </summary>
		int Id { get; }

		/// <summary>
		/// Returns name of toolbar.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Search Toolbar buttons for button with Id = id.
		/// </summary>
		/// <param name="id">Id to search for.</param>
		/// <returns>Found IOLButton or null.</returns>
		IOLButton FindButton(int id);
		
		/// <summary>
		/// Adds button to last position.
		/// </summary>
		IOLButton AddButton();


		/// <summary>
		/// Inserts new button to the specified position, all the other 
		/// following it are pulled forward one place.
		/// </summary>
		/// <param name="position">Position to insert button to.</param>
		/// <returns>Inserted button.</returns>
		/// <remarks>
		/// It is up to the client code to ensure that position is within 
		/// valid range.
		/// </remarks>
		IOLButton AddButton(int position);


		/// <summary>
		/// Determines whether toolbar may be customized at the runtime or not. Also
		/// determines whether it is displayed in the commandbar dialog in Tools->Customize->Toolbars tab.
		/// </summary>
		bool Customizable { get; set; }

		/// <summary>
		/// Determines toolbar Visible state.
		/// </summary>
		bool Visible { get; set; }

		/// <summary>
		/// Determines toolbar Enabled state.
		/// </summary>
		bool Enabled { get; set; }

		/// <summary>
		/// Determines toolbar position on parent frame.
		/// </summary>
		MsoBarPosition Position { get; set; }
	
		/// <summary>
		/// Removes toolbar from parent collection.
		/// </summary>
		void Remove();

	}
}
