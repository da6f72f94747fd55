using System;
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Represents a shadow toolbar which really contains no Outlook UI toolbars. The only purpose of 
	/// this class is to create and display a number of related buttons to NORSALIO users that are not too many 
	/// to be stored in an external toolbar. For instance ion NORSALIO attachment form we need to select which columns to
	/// print so that one can restrict amount of information to be printed.  This is a collection of identical buttons and 
	/// we may not be sure about their absolute position on the bar.  
	/// </summary>
	public interface IShadowToolbar : IDisposable
	{
		/// <summary>
		/// Shows this toolbar.
		/// </summary>
		/// <param name="bars">Application CommandBars collection.</param>
		void Show(CommandBars bars);

		/// <summary>
		/// Returns a collection of buttons created in BuildToolbar method.
		/// </summary>
		Dictionary<ThruButtonType, List<NORSALIO.Outlook.Toolbars.IOLButton>> CreatedButtons { get;}
	}
}
