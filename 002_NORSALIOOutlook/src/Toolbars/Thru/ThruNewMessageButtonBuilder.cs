/*
 * Adds a New Thru Message button to the File-new popup of the inspector menu instead of building a
 * bar. It keeps the button so that Dispose can hand it back for disposal.
 */
using System.Collections.Generic;
using Microsoft.Office.Core;
using NORSALIO.Platform;
using NORSALIO.Outlook.Main;

using NORSALIO.Common.Utils;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Outlook.Toolbars.Thru
{
    internal class ThruNewMessageButtonBuilder : IToolbarBuilder
    {

        private IButtonsHelper buttonsHelper;
        private Dictionary<ThruButtonType, List<IOLButton>> createdButtons = new Dictionary<ThruButtonType, List<IOLButton>>();
        public ThruNewMessageButtonBuilder(IButtonsHelper buttonsHelper)
        {
            this.buttonsHelper = buttonsHelper;
        }

        #region IToolbarBuilder Members
        public CommandBar BuildToolbar(CommandBars bars)
        {
            // The using block disposes the menu wrapper after the lookup, while the button added
            // through it is kept in createdButtons.
            using (ToolbarMenu menu = ToolbarControl.Menu(bars, OutlookConsts.INSPECTOR_MENU_NAME))
            {
                IToolbar createMenu = menu.Menu(ButtonConsts.FILE_NEW_POPUP).Toolbar;
                // When the popup is not found, nothing is added and CreatedButtons stays empty.
                if (createMenu != null)
                {
                    IOLButton button = createMenu.AddButton(1);
                    buttonsHelper.InitButton(button, ThruButtonType.NEW_MESSAGE);
                    // Dictionary.Add throws if NEW_MESSAGE is already present. A second
                    // BuildToolbar on the same instance that finds the popup therefore raises an
                    // ArgumentException.
                    createdButtons.Add(ThruButtonType.NEW_MESSAGE, New.List(button));                    
                }                
            }
            // Returns null because the button lives in an existing menu rather than in a new
            // CommandBar.
            return null;
        }
        public Dictionary<ThruButtonType, List<IOLButton>> CreatedButtons
        {
            get { return createdButtons; }
        }
        #endregion

        #region IToolbarBuilder Members


        public void Dispose()
        {
            Disposing.All(createdButtons.Values);
        }

        #endregion
    }
}
