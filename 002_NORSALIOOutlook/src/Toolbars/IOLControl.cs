using System;
namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Represents classes that operate on control (button, menuitem) that is displayed on Outlook UI.
	/// </summary>
	public interface IOLControl : IDisposable
	{
		/// <summary>
		/// Returns id of the control.
		/// </summary>
		int Id { get; }
		
		/// <summary>
		/// Returns index of the control.
		/// </summary>
		int Index { get; }

		/// <summary>
		/// Gets or sets the predefined tag to quickly sort, limit, or identify controls in command bars.
		/// </summary>
		string Tag { get; set; }

		/// <summary>
		/// Sets display name of the control.
		/// </summary>
		string Caption { get; set; }

		/// <summary>
		/// Sets tooltip to be displayed for the command bar object.
		/// </summary>
		string Tooltip { get; set; }

		/// <summary>
		/// Determines control Visible state.
		/// </summary>
		bool Visible { get; set; }

		/// <summary>
		/// Determines control Enabled state.
		/// </summary>
		bool Enabled { get; set; }

		/// <summary>
		/// Determines control position within parent toolbar or menu.
		/// </summary>
		bool BeginGroup { get; set; }
		
		/// <summary>
		/// Removes the control.
		/// </summary>
		void Remove();
	}
}
