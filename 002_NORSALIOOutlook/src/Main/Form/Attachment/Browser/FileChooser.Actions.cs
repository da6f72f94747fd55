using NORSALIO.Browser;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;

namespace NORSALIO.Outlook.Main.Form.Attachment.Browser
{
	/// <summary>
	/// The dialog's actions: Insert and Insert and Keep Open, once for the dialog's buttons and
	/// once for the browser's context menu (each bound to its own selection), and the help
	/// button, which opens the chapter on attaching files.
	/// </summary>
	public partial class FileChooser
	{
		private void CreateActions()
		{
			actions = new Actions();
			insertAction = actions.AddAction(new ArgAction<Selection>(Insert));
			insertAction.AddControl(new BtnActionControl(insertButton));
			insertAction.AddControl(new MenuActionControl(insertMenuItem));
			insertAndKeepOpenAction = actions.AddAction(new ArgAction<Selection>(InsertAndKeepOpen));
			insertAndKeepOpenAction.AddControl(new MenuActionControl(insertAndKeepOpenMenuItem));
			insertMenuAction = actions.AddAction(new ArgAction<Selection>(Insert));
			insertMenuAction.AddControl(new MenuActionControl(insertContextMenuItem));
			insertAndKeepOpenMenuAction = actions.AddAction(new ArgAction<Selection>(InsertAndKeepOpen));
			insertAndKeepOpenMenuAction.AddControl(new MenuActionControl(insertAndKeepOpenContextMenuItem));
			openHelpPage = actions.AddAction(new ArgAction<HelpChapters>(helpUtil.ShowHelpPage));
			openHelpPage.Arg = HelpChapters.ATTACH;
			openHelpPage.AddControl(new ToolBarBtnActionControl(helpButton));
		}
	}
}
