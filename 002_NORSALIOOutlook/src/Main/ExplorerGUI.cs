/*
 * Builds an explorer's toolbar and menu buttons and groups them by button type, then regroups them
 * by plugin action so RegisterAction can give each action its controls. Init must run before the
 * other members, since it creates the button maps and menu buttons they use. Setting
 * ThruFolderSelected moves the new-message buttons to position 1 or 2 and flips the preview-pane
 * and mark-all buttons, and Dispose releases the buttons.
 */
namespace NORSALIO.Outlook.Main
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Microsoft.Office.Core;
	using Microsoft.Office.Interop.Outlook;
	using log4net;
	using NORSALIO.Common;
	using NORSALIO.Common.GUI;
	using NORSALIO.Common.Utils;
	using NORSALIO.Outlook.Toolbars;
	using NORSALIO.Outlook.Main.Config;
	using NORSALIO.Outlook.Main.PluginActions;
	using NORSALIO.Config;

	
	public class ExplorerGUI: IExplorerGUI
	{
		/// <summary>
		/// Position for the new-message buttons while a THRU folder is selected; the menus are
		/// first built with the other-folder position 2.
		/// </summary>
		private static readonly int NEW_MESSAGE_BUTTON_POSITION_THRUFOLDER	= 1;
		private static readonly int NEW_MESSAGE_BUTTON_POSITION_OTHERFOLDER	= 2;
			
		private Dictionary<ThruButtonType, List<IOLButton>>		createdButtons;

		private Dictionary<PluginAction, List<IActionControl>>	controls;

		private IToolbarBuilder				toolbarBuilder;
		private IConfigurationManager		config;
		private IThruToolbarUtils			toolbarUtils;
		private ExplorerMenuButtons			menuButtons;
		
		public ExplorerGUI(IToolbarBuilder toolbarBuilder, IConfigurationManager config, IThruToolbarUtils toolbarUtils)
		{
			this.toolbarBuilder = toolbarBuilder;
			this.config			= config;
			this.toolbarUtils	= toolbarUtils;
		}
		
		public void Init(Explorer explorer)
		{
			CommandBars	bars = explorer.CommandBars;
			using (Platform.Com.Object(bars))
			{
				using (var toolbar = new Toolbar(toolbarBuilder.BuildToolbar(bars)))
				{
					toolbar.Visible		= true;
					toolbar.Customizable= false;												
				}
				// CreateMenuButtons adds the menu buttons into this same dictionary, so it must be
				// assigned first. The loop below then covers toolbar and menu buttons alike.
				createdButtons = toolbarBuilder.CreatedButtons;
				CreateMenuButtons(bars);				
			}
			controls = new Dictionary<PluginAction, List<IActionControl>>();
			// Several button types can map to one action, so each action's list is created once
			// and later types append to it.
			foreach (ThruButtonType type in createdButtons.Keys)
			{
				PluginAction action = ThruButtons.ActionType(type);
				if (!controls.ContainsKey(action))
				{
					controls.Add(action, new List<IActionControl>());
				}
				controls[action].AddRange(CollectionUtils.CastTo<IActionControl>.From(createdButtons[type]));
			}
		}
		
		private void CreateMenuButtons(CommandBars bars)
		{
			menuButtons = toolbarUtils.CreateExplorerMenuButtons(bars, NEW_MESSAGE_BUTTON_POSITION_OTHERFOLDER);
			// The preview-pane button starts pressed when the stored preview-pane status is true,
			// and up otherwise.
			menuButtons.SwitchPreviewPane.State = config.DistPreviewPaneStatus ? MsoButtonState.msoButtonDown : MsoButtonState.msoButtonUp;
			
			menuButtons.NewMessageButtons.ForEach(button => AddButton(ThruButtonType.ACTION_NEW	, button));
			menuButtons.StdForwardButtons.ForEach(button => AddButton(ThruButtonType.STANDARD_FORWARD	, button));
			AddButton(ThruButtonType.HELP			, menuButtons.Help);
			AddButton(ThruButtonType.PREVIEW_PANE	, menuButtons.SwitchPreviewPane);
		}
		
		private void AddButton(ThruButtonType buttonType, IOLButton button) 
		{
			if (!createdButtons.ContainsKey(buttonType)) 
			{		
				createdButtons.Add(buttonType, new List<IOLButton>());
			}
			createdButtons[buttonType].Add(button);
		}

		public void	RegisterAction(PluginAction actionType, IAction action)
		{
			// An action whose type has no created control is left without controls.
			if (controls.ContainsKey(actionType))
			{
				action.AddControls(controls[actionType]);
			}
		}

		public bool	ThruFolderSelected
		{
			set
			{
				if (value)
				{
					menuButtons.Position			= NEW_MESSAGE_BUTTON_POSITION_THRUFOLDER;					
					menuButtons.SwitchPreviewPane.Visible	= true;
					menuButtons.MarkAllAsRead.Enabled		= false;
				}
				else
				{
					menuButtons.Position			= NEW_MESSAGE_BUTTON_POSITION_OTHERFOLDER;
					menuButtons.SwitchPreviewPane.Visible	= false;
					menuButtons.MarkAllAsRead.Enabled		= true;
				}
			}
		}
		
		public void	Dispose()
		{
			Safe.Dispose(menuButtons);		
			// Null when Init never ran.
			if (createdButtons != null) Disposing.All(createdButtons.Values);			
		}
	}
}
