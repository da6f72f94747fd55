using System.Reflection;
using Microsoft.Office.Core;
using NORSALIO.Outlook.Main;
using NORSALIO.Outlook.Main.Form;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Puts the THRU entries into Outlook's own menus and toolbars, and finds the standard buttons
	/// the add-in watches (Forward, Insert File, Mark All as Read). Built-in controls are found by
	/// their ids (ButtonConsts).
	/// </summary>
	public class ThruToolbarUtils : IThruToolbarUtils
	{
		private static readonly Missing optional = Missing.Value;
		private const string MENU_BAR = "Menu Bar";
		private const string STANDARD_BAR = "Standard";

		private IButtonsHelper helper;

		public ThruToolbarUtils(IButtonsHelper helper)
		{
			this.helper = helper;
		}

		/// <summary>New THRU Message entries in File > New and in the Actions menu.</summary>
		public NewMessageButtons CreateNORSALIONewMessageButtons(CommandBars toolbars)
		{
			IOLButton fileNew = AddToMenu(toolbars, ButtonConsts.FILE_NEW_POPUP, 1, ThruButtonType.NEW_MESSAGE);
			IOLButton actionsNew = AddToMenu(toolbars, ButtonConsts.ACTIONS_POPUP, 1, ThruButtonType.ACTION_NEW);
			return new NewMessageButtons(fileNew ?? new FakeOLButton(), actionsNew ?? new FakeOLButton());
		}

		/// <summary>A THRU toolbar with Reply, Reply to All and Forward THRU for a received message.</summary>
		public NORSALIOMailFormButtons CreateNORSALIOMailFormButtons(CommandBars toolbars)
		{
			IToolbar toolbar = new Toolbar(toolbars.Add(OutlookConsts.INSPECTOR_TOOLBAR_NAME, MsoBarPosition.msoBarTop, false, true));
			toolbar.Visible = true;
			return new NORSALIOMailFormButtons(toolbar, Add(toolbar, ThruButtonType.REPLY), Add(toolbar, ThruButtonType.REPLY_ALL), Add(toolbar, ThruButtonType.FORWARD));
		}

		/// <summary>Insert > File... of the menu bar, or null.</summary>
		public IOLButton GetStdInsertButton(CommandBars toolbars)
		{
			using (ToolbarMenu menu = ToolbarControl.Menu(toolbars, MENU_BAR))
			{
				IToolbar bar = menu.Toolbar;
				return bar == null ? null : bar.FindButton(ButtonConsts.INSERT_FILE);
			}
		}

		public void ShowStdInsertButtons(CommandBars toolbars)
		{
			SetInsertButtonsVisible(toolbars, true);
		}

		public void HideStdInsertButtons(CommandBars toolbars)
		{
			SetInsertButtonsVisible(toolbars, false);
		}

		/// <summary>The Insert File buttons of the toolbars (the menu entry stays, captured by GetStdInsertButton).</summary>
		private static void SetInsertButtonsVisible(CommandBars toolbars, bool visible)
		{
			foreach (CommandBar bar in toolbars)
			{
				using (Com.Object(bar))
				{
					if (bar.Name == MENU_BAR) continue;
					CommandBarControl control = bar.FindControl(optional, ButtonConsts.INSERT_FILE, optional, optional, optional);
					using (Com.Object(control))
						if (control != null) control.Visible = visible;
				}
			}
		}

		/// <summary>
		/// The explorer's menu entries: New THRU Message (at the position given) in File > New and
		/// in Actions, the preview pane switch in View, THRU help in Help, and the standard
		/// Forward and Mark All as Read buttons.
		/// </summary>
		public ExplorerMenuButtons CreateExplorerMenuButtons(CommandBars toolbars, int position)
		{
			ExplorerMenuButtons buttons = new ExplorerMenuButtons();
			using (ToolbarMenu menu = ToolbarControl.Menu(toolbars, MENU_BAR))
			{
				IToolbar fileNew = menu.Menu(ButtonConsts.FILE_NEW_POPUP).Toolbar;
				if (fileNew != null)
					buttons.AddNewMessage(new PositionedOLButton(fileNew, position, helper, ThruButtonType.ACTION_NEW));
				IToolbar actions = menu.Menu(ButtonConsts.ACTIONS_POPUP).Toolbar;
				if (actions != null)
					buttons.AddNewMessage(new PositionedOLButton(actions, position, helper, ThruButtonType.ACTION_NEW));

				IToolbar view = menu.Menu(ButtonConsts.VIEW_POPUP).Toolbar;
				if (view != null)
				{
					IOLButton previewPane = Add(view, ThruButtonType.PREVIEW_PANE);
					previewPane.SwitchState = true;
					previewPane.Visible = false;
					buttons.SwitchPreviewPane = previewPane;
					buttons.MarkAllAsRead = view.FindButton(ButtonConsts.MARK_ALL_AS_READ);
				}
				IToolbar help = menu.Menu(ButtonConsts.HELP_POPUP).Toolbar;
				if (help != null)
					buttons.Help = Add(help, ThruButtonType.HELP);

				IToolbar menuBar = menu.Toolbar;
				if (menuBar != null)
					buttons.AddStandardForward(menuBar.FindButton(ButtonConsts.STANDARD_FORWARD));
			}
			using (ToolbarMenu standard = ToolbarControl.Menu(toolbars, STANDARD_BAR))
			{
				IToolbar bar = standard.Toolbar;
				if (bar != null)
					buttons.AddStandardForward(bar.FindButton(ButtonConsts.STANDARD_FORWARD));
			}
			return buttons;
		}

		private IOLButton AddToMenu(CommandBars toolbars, int popupId, int position, ThruButtonType type)
		{
			using (ToolbarMenu menu = ToolbarControl.Menu(toolbars, MENU_BAR))
			{
				IToolbar popup = menu.Menu(popupId).Toolbar;
				if (popup == null) return null;
				IOLButton button = popup.AddButton(position);
				helper.InitButton(button, type);
				return button;
			}
		}

		private IOLButton Add(IToolbar toolbar, ThruButtonType type)
		{
			IOLButton button = toolbar.AddButton();
			helper.InitButton(button, type);
			return button;
		}
	}
}
