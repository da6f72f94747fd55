/*
 * Tracks the create-folder command through two actions that share one callback. One action is
 * bound only to a context menu item. The other is registered in the base Actions set and bound to
 * the registry's CREATE_FOLDER controls. Selection changes refresh the registered action from the
 * current selection. Filling a context menu refreshes the menu action for the entry that was
 * clicked. TM and OL differ only in the menu item's text.
 */
using System;
using System.Windows.Forms;

using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.GUI;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Utils;
using NORSALIO.Browser.View;

namespace NORSALIO.Browser.Operations.Create
{

public class CreateFolderTracker : BrowserOperationTracker
{
	private MenuItem createMenuItem;
	private ArgAction<THRUFolder> createFolderMenuAction;
	private ArgAction<THRUFolder> createFolderAction;

	private CreateFolderTracker(IBrowserControlsRegistry controls, Action<THRUFolder> action, ISelectionProvider provider, MenuItem menuItem)
		: base(provider)
	{
		createMenuItem = menuItem;
		// The menu action is not added to Actions, so EnableActions and shortcuts from the base
		// class never touch it. Its state is set only in FillContextMenu.
		createFolderMenuAction = new ArgAction<THRUFolder>(action);
		createFolderMenuAction.AddControl(new MenuActionControl(createMenuItem));

		createFolderAction = Actions.AddAction(new ArgAction<THRUFolder>(action));
		createFolderAction.AddControls(controls.GetControlsForAction(BrowserActions.CREATE_FOLDER));
	}

	public static CreateFolderTracker TM(IBrowserControlsRegistry controls, Action<THRUFolder> action, ISelectionProvider provider)
	{
		return new CreateFolderTracker(controls, action, provider, new MenuItem("Create new &Folder..."));
	}

	public static CreateFolderTracker OL(IBrowserControlsRegistry controls, Action<THRUFolder> action, ISelectionProvider provider)
	{
		return new CreateFolderTracker(controls, action, provider, new MenuItem("&Make New Folder..."));
	}

	protected override void UpdateActions(Selection selection)
	{
		CanCreateFolder canCreate = new CanCreateFolder(selection);
		// Arg and Enabled come from one CanCreateFolder result. With a multi-item selection, Arg
		// becomes null and the action is disabled.
		createFolderAction.Arg = canCreate.Target;
		createFolderAction.Enabled = canCreate.Yes;
	}

	public override void FillContextMenu(ContextMenuArgs args)
	{
		IFolder parentFolder = null;

		// A click on empty space in the files pane targets the folder whose contents are shown. A
		// click in the folders pane targets the entry that was clicked, and the cast requires that
		// entry to be a folder. A files-pane click on an item adds no create item.
		if (args.Area == FocusedArea.FILES_PANE && args.Entry == null)
		{
			parentFolder = args.Selection.Parent;
		}
		else if (args.Area == FocusedArea.FOLDERS_PANE)
		{
			parentFolder = (IFolder)args.Entry;
		}

		if (parentFolder != null)
		{
			CanCreateFolder canCreate = new CanCreateFolder(parentFolder);
			// The item is added whenever a parent is found, even without permission. In that case
			// it appears disabled.
			args.MenuTemplate.SetItem(BrowserContextMenuItemType.CREATE, createMenuItem);
			createFolderMenuAction.Arg = canCreate.Target;
			createFolderMenuAction.Enabled = canCreate.Yes;
		}

	}
}

}
