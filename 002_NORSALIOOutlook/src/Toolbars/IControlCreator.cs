using System;
using Microsoft.Office.Core;

namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Represents classes taht operate on Microsoft.Office.Core.CommandBarControl and allow to 
	/// give it a whole new meaning.
	/// </summary>
	public interface IControlCreator : IDisposable
	{
		/// <summary>
		/// Creates CommandBarControl (button, combox, etc.) while insertind new one 
		/// to the specified command bar (toolbar, menu, etc.)
		/// </summary>
		/// <param name="bars">CommandBars to create object from.</param>
		/// <param name="to">Command bar to insert new control to.</param>
		/// <remarks>
		/// Client code should be ready to handle exceptions thrown when 
		/// control can not be created.
		/// </remarks>
		void CreateControl(CommandBars bars, CommandBar to);
		
		/// <summary>
		/// Initailizes control as the first on the command bar group.
		/// </summary>
		IControlCreator BeginGroup { get;}
		
		/// <summary>
		/// Makes control disabled or not.
		/// </summary>
		IControlCreator Disabled { get; }
	}
}
