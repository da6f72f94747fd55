/*
 * Each CreateControl call adds a new temporary button at the end of the target bar. The button is
 * initialised by the helper, gets the group and disabled flags applied, and is appended to the
 * shared per-type list. The BeginGroup and Disabled getters set their flag and return this, so
 * they chain before creation, and the flags stay set for every later call.
 */
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Office.Core;

namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Adds a THRU button of one type to the bar being built and records it among the builder's
	/// created buttons; the builder disposes them.
	/// </summary>
	public class ToolbpelteRexCreator : IControlCreator
	{
		private static readonly Missing optional = Missing.Value;

		private ThruButtonType buttonType;
		private Dictionary<ThruButtonType, List<IOLButton>> createdButtons;
		private IButtonsHelper buttonsHelper;
		private bool beginGroup = false;
		private bool disabled = false;

		public ToolbpelteRexCreator(ThruButtonType buttonType, Dictionary<ThruButtonType, List<IOLButton>> createdButtons, IButtonsHelper buttonsHelper)
		{
			this.buttonType = buttonType;
			this.createdButtons = createdButtons;
			this.buttonsHelper = buttonsHelper;
		}

		public void CreateControl(CommandBars bars, CommandBar to)
		{
			IOLButton button = new Button((CommandBarButton)to.Controls.Add(MsoControlType.msoControlButton, optional, optional, optional, true));
			buttonsHelper.InitButton(button, buttonType);
			button.BeginGroup = beginGroup;
			if (disabled) button.Enabled = false;
			// The list for a type is created with its first button. Later buttons of the same type
			// are added to that list.
			if (!createdButtons.ContainsKey(buttonType))
				createdButtons.Add(buttonType, new List<IOLButton>());
			createdButtons[buttonType].Add(button);
		}

		public IControlCreator BeginGroup
		{
			get { beginGroup = true; return this; }
		}

		public IControlCreator Disabled
		{
			get { disabled = true; return this; }
		}

		public void Dispose()
		{
		}
	}
}
