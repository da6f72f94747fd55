using System;
using System.Reflection;
using Microsoft.Office.Core;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Finds and adds menus on Outlook's command bars. Controls are looked up by their built-in id.
	/// </summary>
	public static class ToolbarControl
	{
		private static readonly Missing optional = Missing.Value;

		/// <summary>The menu of the named bar; a missing bar gives a menu without a toolbar.</summary>
		public static ToolbarMenu Menu(CommandBars bars, string barName)
		{
			try
			{
				return new ToolbarMenu(bars[barName]);
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				return new ToolbarMenu(null);
			}
		}

		/// <summary>The built-in popup of the id on any bar, or null.</summary>
		public static CommandBarPopup FindPopup(CommandBars bars, int id)
		{
			return bars.FindControl(MsoControlType.msoControlPopup, id, optional, optional) as CommandBarPopup;
		}

		/// <summary>Adds a temporary popup at the end of the bar.</summary>
		public static CommandBarPopup AddPopup(CommandBar bar)
		{
			return bar.Controls.Add(MsoControlType.msoControlPopup, optional, optional, optional, true) as CommandBarPopup;
		}
	}

	/// <summary>
	/// A menu (a command bar or a popup's bar). Menu(id) opens a sub-menu; Toolbar is null when the
	/// menu was not found. Dispose releases the bar.
	/// </summary>
	public class ToolbarMenu : IDisposable
	{
		private static readonly Missing optional = Missing.Value;

		private CommandBar bar;

		public ToolbarMenu(CommandBar bar)
		{
			this.bar = bar;
		}

		public ToolbarMenu Menu(int id)
		{
			if (bar == null) return new ToolbarMenu(null);
			CommandBarPopup popup = bar.FindControl(MsoControlType.msoControlPopup, id, optional, optional, true) as CommandBarPopup;
			return new ToolbarMenu(popup == null ? null : popup.CommandBar);
		}

		public IToolbar Toolbar
		{
			get { return bar == null ? null : new Toolbar(bar); }
		}

		public void Dispose()
		{
			Com.Object(bar).Dispose();
			bar = null;
		}
	}
}
