using NORSALIO.Browser;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;

namespace NORSALIO.Attachment {

  public partial class FileChooser {

    /// <summary>
    /// Binds the actions to their controls: the Insert button and its drop-down items act on the
    /// files-pane selection, the browser's context-menu items on the right-clicked selection, and
    /// the Help button opens the attach chapter.
    /// </summary>
    private void CreateActions() {
      actions = new Actions();
      insertAction = actions.AddAction(new ArgAction<Selection>(Insert));
      insertAction.AddControl(new BtnActionControl(insertButton));
      insertAction.AddControl(new MenuActionControl(insertMenuItem));
      insertAndKeepOpenAction = actions.AddAction(new ArgAction<Selection>(InsertAndKeepOpen));
      insertAndKeepOpenAction.AddControl(new MenuActionControl(insertAndKeepOpenMenuItem));
      // Disabled, as the designer leaves the Insert button, until OnSelectionChanged gives them a
      // selection to insert.
      insertAction.Enabled = false;
      insertAndKeepOpenAction.Enabled = false;

      insertMenuAction = new ArgAction<Selection>(Insert);
      insertMenuAction.AddControl(new MenuActionControl(insertContextMenuItem));
      insertAndKeepOpenMenuAction = new ArgAction<Selection>(InsertAndKeepOpen);
      insertAndKeepOpenMenuAction.AddControl(new MenuActionControl(insertAndKeepOpenContextMenuItem));

      openHelpPage = actions.AddAction(new ArgAction<HelpChapters>(helpUtil.ShowHelpPage));
      openHelpPage.Arg = HelpChapters.ATTACH;
      openHelpPage.AddControl(new ToolBarBtnActionControl(helpButton));
    }
  }
}
