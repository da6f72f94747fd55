/*
 * Describes the Thru menus and toolbars for Outlook inspector (item) windows and the explorer
 * window as ordered lists of control creators. Each builder's constructor hands its list to
 * SetupMenu or Setup. CreateButton adds a Thru button of a ThruButtonType, while CopyControl,
 * CopyMenu, CopyPopup and CopyComboBox copy an existing Office control by id; BeginGroup puts a
 * separator before an item and Disabled marks it disabled. Nothing is built in the constructors;
 * the bars are created later through BuildToolbar. ThruToolbars groups the builders into one
 * ShadowToolbars set for new messages and another for editing, and returns the explorer builder on
 * its own.
 */
using Microsoft.Office.Core;
using System.Xml;
using System.Windows.Forms;
using NORSALIO.Platform;
using NORSALIO.Outlook.Main;

namespace NORSALIO.Outlook.Toolbars.Thru
{
    /// <summary>
    /// Menu bar for a new Thru message. File holds Send Thru after the copied File-new popup,
    /// Insert starts with the Thru attach button, Actions offers a new Thru message, and Help ends
    /// with the Thru help button; every other entry is a copied Office control.
    /// </summary>
    public class ThruNewFormMenuBuilder : MainMenuBuilder
    {
        public ThruNewFormMenuBuilder(IButtonsHelper buttonsHelper)
            : base(buttonsHelper, OutlookConsts.INSPECTOR_MENU_NAME)
        {
            this.SetupMenu(
                MenuBarItem(ButtonConsts.MENU_FILE
                    , CopyMenu(ButtonConsts.FILE_NEW_POPUP)
                    , CreateButton(ThruButtonType.SEND).BeginGroup
                    , CopyControl(3)
                    , CopyControl(2011).BeginGroup
                ),
                MenuBarItem(ButtonConsts.EDIT_POPUP
                    , CopyControl(128)
                    , CopyControl(129)
                    , CopyControl(21).BeginGroup
                    , CopyControl(19)
                    , CopyControl(809)
                    , CopyControl(22)
                    , CopyControl(47).BeginGroup
                    , CopyControl(756)
                    , CopyControl(141).BeginGroup
                    , CopyControl(570)
                ),
                MenuBarItem(ButtonConsts.VIEW_POPUP
                    , CopyMenu(30045)
                ),
                MenuBarItem(ButtonConsts.MENU_INSERT
                    , CreateButton(ThruButtonType.ATTACH)
                    , CopyMenu(31145).BeginGroup
                    , CopyControl(5555).BeginGroup
                    , CopyControl(1576)
                    , CopyControl(3626)
                ),
                 MenuBarItem(ButtonConsts.MENU_FORMAT
                    , CopyMenu(31143)
                    , CopyControl(253)
                    , CopyControl(3626)
                    , CopyControl(779)
                    , CopyControl(5563).BeginGroup
                    , CopyControl(5564)
                ),
                MenuBarItem(ButtonConsts.MENU_TOOLS
                    , CopyControl(ButtonConsts.TOOLS_SPELLING)
                    , CopyControl(7343)
                    , CopyControl(361).BeginGroup
                    , CopyControl(353)
                ),
                MenuBarItem(ButtonConsts.MENU_ACTIONS
                    , CreateButton(ThruButtonType.ACTION_NEW)
                    , CopyControl(ButtonConsts.ACTIONS_CREATE_RULE)
                ),
                MenuBarItem(ButtonConsts.HELP_POPUP
                    , CopyControl(984)
                    , CopyControl(1004)
                    , CopyControl(3775).BeginGroup
                    , CopyControl(ButtonConsts.HELP_ABOUT).BeginGroup
                    , CreateButton(ThruButtonType.HELP)
                )
            );
        }
    }

    /// <summary>
    /// Edit-form counterpart of ThruNewFormMenuBuilder: File offers Save Thru and Close instead of
    /// Send, the Insert and Format menus are left out, and Tools drops the spelling entry. The
    /// Edit, View, Actions and Help menus match item for item.
    /// </summary>
    internal class ThruEditFormMenuBuilder : MainMenuBuilder
    {
        public ThruEditFormMenuBuilder(IButtonsHelper buttonsHelper)
            : base(buttonsHelper, OutlookConsts.INSPECTOR_MENU_NAME)
        {
            this.SetupMenu(
                MenuBarItem(ButtonConsts.MENU_FILE
                    , CopyMenu(ButtonConsts.FILE_NEW_POPUP)
                    , CreateButton(ThruButtonType.SAVE_AND_CLOSE).BeginGroup
                    , CopyControl(3)
                    , CopyControl(2011).BeginGroup
                ),
                MenuBarItem(ButtonConsts.EDIT_POPUP
                    , CopyControl(128)
                    , CopyControl(129)
                    , CopyControl(21).BeginGroup
                    , CopyControl(19)
                    , CopyControl(809)
                    , CopyControl(22)
                    , CopyControl(47).BeginGroup
                    , CopyControl(756)
                    , CopyControl(141).BeginGroup
                    , CopyControl(570)
                ),
                MenuBarItem(ButtonConsts.VIEW_POPUP
                    , CopyMenu(30045)
                ),
                MenuBarItem(ButtonConsts.MENU_TOOLS
                    , CopyControl(7343)
                    , CopyControl(361).BeginGroup
                    , CopyControl(353)
                ),
                MenuBarItem(ButtonConsts.MENU_ACTIONS
                    , CreateButton(ThruButtonType.ACTION_NEW)
                    , CopyControl(ButtonConsts.ACTIONS_CREATE_RULE)
                ),
                MenuBarItem(ButtonConsts.HELP_POPUP
                    , CopyControl(984)
                    , CopyControl(1004)
                    , CopyControl(3775).BeginGroup
                    , CopyControl(ButtonConsts.HELP_ABOUT).BeginGroup
                    , CreateButton(ThruButtonType.HELP)
                )
            );
        }
    }




    /// <summary>
    /// Standard toolbar for a new message, led by Send Thru. Its signature popup, spelling and
    /// font-size entries are the ones ThruEditToolbarBuilder leaves out; the rest match that
    /// builder in order.
    /// </summary>
    public class ThruStandardToolbarBuilder : ToolbarBuilder
    {
        public ThruStandardToolbarBuilder(IButtonsHelper buttonsHelper) : base(buttonsHelper, OutlookConsts.INSPECTOR_TOOLBAR_NAME)
		{
            this.Setup(
                CreateButton(ThruButtonType.SEND),
                CopyControl( 3 ).BeginGroup,
                CopyControl( 21 ).BeginGroup,
                CopyControl( 19 ),
                CopyControl(22),
                CopyPopup(ButtonConsts.STANDARD_SIGNATURE).BeginGroup,
                CopyControl(353).BeginGroup,
                CopyControl(361),
                CopyControl(ButtonConsts.TOOLS_SPELLING).BeginGroup,
                CopyControl(ButtonConsts.ACTIONS_CREATE_RULE).BeginGroup,
                CopyControl( ButtonConsts.STANDARD_FONT_SIZE ).BeginGroup,
                CopyControl( 7021 ).BeginGroup,
                CopyControl(984).BeginGroup
            );
        }
    }

    /// <summary>
    /// Formatting toolbar made only of copied Office controls: two combo boxes, a popup, then
    /// buttons, with no Thru button on it.
    /// </summary>
    public class ThruFormattingToolbarBuilder : ToolbarBuilder
    {
		public ThruFormattingToolbarBuilder( IButtonsHelper buttonsHelper ) : base(buttonsHelper, OutlookConsts.INSPECTOR_FORMATTING_TOOLBAR_NAME)
		{
            this.Setup(
                CopyComboBox(1728).BeginGroup,
                CopyComboBox( 1731 ).BeginGroup,
                CopyPopup(2611).BeginGroup,
                CopyControl(113).BeginGroup,
                CopyControl(114),
                CopyControl(115),
                CopyControl(120).BeginGroup,
                CopyControl(122),
                CopyControl(121),
                CopyControl(12),
                CopyControl(11),
                CopyControl(14),
                CopyControl(15),
                CopyControl( 5555 )
            );
        }
    }

    /// <summary>
    /// Factory that pairs each builder with a bar name in a ShadowToolbar and gathers them in
    /// ShadowToolbars. The same IButtonsHelper goes to every builder it creates except
    /// HiddenToolbarBuilder, which takes none.
    /// </summary>
    public class ThruToolbars
    {
        private IButtonsHelper helper;

        public ThruToolbars( IButtonsHelper helper )
        {
            this.helper = helper;
        }

        public IShadowToolbar NewInspectorToolbars()
        {
            ShadowToolbars toolbars = new ShadowToolbars();
            toolbars.Add( new ShadowToolbar( new ThruNewFormMenuBuilder( helper ), "Menu Bar" ) );
            toolbars.Add( new ShadowToolbar( new ThruStandardToolbarBuilder( helper ), "Standard" ) );
            toolbars.Add( new ShadowToolbar( new ThruFormattingToolbarBuilder( helper ), "Formatting" ) );
            // ThruNewMessageButtonBuilder builds no bar of its own. It looks up the
            // INSPECTOR_MENU_NAME menu, the name the form menu builders are constructed with, and
            // adds the New Thru Message button to that menu's File-new popup when it finds one.
            toolbars.Add( new ShadowToolbar( new ThruNewMessageButtonBuilder( helper ), "Menu Bar" ) );
            return toolbars;
        }

        /// <summary>
        /// Differs from NewInspectorToolbars by using the edit-form menu and Standard builders, and
        /// a HiddenToolbarBuilder for the Formatting slot.
        /// </summary>
        public IShadowToolbar EditInspectorToolbars()
        {
            ShadowToolbars toolbars = new ShadowToolbars();
            toolbars.Add( new ShadowToolbar( new ThruEditFormMenuBuilder( helper ), "Menu Bar" ) );
            toolbars.Add( new ShadowToolbar( new ThruEditToolbarBuilder( helper ), "Standard" ) );
            toolbars.Add( new ShadowToolbar( new HiddenToolbarBuilder(), "Formatting" ) );
            toolbars.Add( new ShadowToolbar( new ThruNewMessageButtonBuilder( helper ), "Menu Bar" ) );
            return toolbars;
        }

        /// <summary>
        /// Returns a single builder rather than a ShadowToolbars set, and creates a new
        /// ThruExplorerToolbarBuilder on each call.
        /// </summary>
        public IToolbarBuilder ExplorerToolbar()
        {
            return new ThruExplorerToolbarBuilder( helper );
        }
    }

    /// <summary>
    /// Standard toolbar for an existing Thru item, led by Save Thru and Close instead of Send.
    /// </summary>
    public class ThruEditToolbarBuilder : ToolbarBuilder
    {
        public ThruEditToolbarBuilder(IButtonsHelper buttonsHelper)
            : base(buttonsHelper, OutlookConsts.INSPECTOR_TOOLBAR_NAME)
        {
            this.Setup(
                CreateButton(ThruButtonType.SAVE_AND_CLOSE),
                CopyControl(3).BeginGroup,
                CopyControl(21).BeginGroup,
                CopyControl(19),
                CopyControl(22),
                CopyControl(353).BeginGroup,
                CopyControl(361),
                CopyControl(ButtonConsts.ACTIONS_CREATE_RULE).BeginGroup,
                CopyControl(7021).BeginGroup,
                CopyControl(984).BeginGroup
            );
        }
    }

    /// <summary>
    /// Built under EXPLORER_TOOLBAR_NAME. Only Send Thru, Show Explorer and Show Transfers start
    /// enabled, while Reply, Reply All, Forward, Refresh Folder and Expire Now are marked Disabled
    /// when built.
    /// </summary>
    public class ThruExplorerToolbarBuilder : ToolbarBuilder
    {
        public ThruExplorerToolbarBuilder(IButtonsHelper buttonsHelper)
            : base(buttonsHelper, OutlookConsts.EXPLORER_TOOLBAR_NAME)
        {
            this.Setup(
                CreateButton(ThruButtonType.SEND_THRU),
                CreateButton(ThruButtonType.REPLY).Disabled,
                CreateButton(ThruButtonType.REPLY_ALL).Disabled,
                CreateButton(ThruButtonType.FORWARD).Disabled,
                CreateButton(ThruButtonType.REFRESH_FOLDER).BeginGroup.Disabled,
                CreateButton(ThruButtonType.EXPIRE_NOW).Disabled,
                CreateButton(ThruButtonType.SHOW_EXPLORER).BeginGroup,
                CreateButton(ThruButtonType.SHOW_TRANSFERS)
            );
        }
    }
}
