using System;
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Represents classes that build new Outlook UI toolbars from XML-built descriptions.
	/// </summary>
	/// <remarks>
	/// Client code is responsible for providing implementations that will conform to 
	/// the interface and will be able to manipulate Outlook COM library object models 
	/// while also hiding via OL wrapper interfaces the complexity of logic involved in 
	/// the process.
	/// </remarks>
	/// <seealso cref="ToolbarBuilder"/>
	public interface IToolbarBuilder : IDisposable
	{
		/// <summary>
		/// Builds toolbar from passed XML description data.
		/// </summary>
		/// <param name="bars">Application CommandBars collection.</param>
		CommandBar BuildToolbar(CommandBars bars);

		/// <summary>
		/// Gets list of IOLButtons created in the BuildToolbar method.
		/// </summary>
		Dictionary<ThruButtonType, List<IOLButton>> CreatedButtons { get; }
	}
}
