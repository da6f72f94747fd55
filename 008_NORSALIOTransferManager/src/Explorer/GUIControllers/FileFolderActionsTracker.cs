/*
 * Keeps two parallel sets of actions for file and folder commands. One set is bound to
 * context-menu items this class builds itself; the other is registered in a shared actions
 * collection and bound to browser controls and keyboard shortcuts. FillContextMenu places the menu
 * items into a template and sets each menu action's argument and enabled state from the
 * right-clicked selection. UpdateActions does the same for the registered set, using the
 * explorer's current selection and focused area. Each Setup method gives both actions for one
 * command the same delegate, so a menu click and a control or shortcut run the same code with
 * differently sourced arguments.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Browser;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Operations;
using NORSALIO.Browser.Operations.Create;
using NORSALIO.Browser.View;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.TransferManager.Explorer.GUIControllers.Operations;
using NORSALIO.TransferManager.Explorer.Utils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers
{
    /// <summary>
    /// Each menu action and registered action is null until its Setup method runs. The Setup
    /// methods must therefore all run before FillContextMenu or UpdateActions are called.
    /// </summary>
    internal class FileFolderActionsTracker : NORSALIO.Common.GUI.Actions.IActionsContainer, IShortcutListener,
                                              NORSALIO.Browser.Operations.IBrowserContextMenuFiller
    {
        /// <summary>
        /// Menu items are created once in the constructor and reused by every context menu this
        /// tracker fills.
        /// </summary>
        private MenuItem distributeMenuItem;
        private MenuItem downloadMenuItem;
        private MenuItem uploadMenuItem;
        private MenuItem uploadFilesMenuItem;
        private MenuItem uploadFoldersMenuItem;
        private MenuItem moveMenuItem;
        private MenuItem deleteMenuItem;
        private MenuItem renameMenuItem;
        private MenuItem propertiesMenuItem;

        /// <summary>
        /// Menu-side actions. Each wraps one menu item and is not added to the shared actions
        /// collection; FillContextMenu rewrites its Arg and Enabled on every right-click.
        /// </summary>
        private ArgAction<IFolder> uploadDefaultMenuAction;
        private ArgAction<THRUFolder> uploadFilesMenuAction;
        private ArgAction<THRUFolder> uploadFoldersMenuAction;
        private ArgAction<IList<IModelEntry>> downloadMenuAction;
        private ArgAction<Selection> distributeMenuAction;
        private ArgAction<IModelEntry> propertiesMenuAction;
        private ArgAction<IList<IModelEntry>> deleteMenuAction;
        private ArgAction<IModelEntry> renameMenuAction;
        private ArgAction<Selection> moveMenuAction;

        /// <summary>
        /// Registered actions, returned by actions.AddAction and bound to browser controls and
        /// shortcuts; UpdateActions rewrites their Arg and Enabled from the explorer's selection.
        /// </summary>
        private ArgAction<THRUFolder> uploadDefault;
        private ArgAction<THRUFolder> uploadFiles;
        private ArgAction<THRUFolder> uploadFolders;
        private ArgAction<IList<IModelEntry>> downloadAction;
        private ArgAction<Selection> distributeAction;
        private ArgAction<IModelEntry> propertiesAction;
        private ArgAction<IList<IModelEntry>> deleteAction;
        private ArgAction<IModelEntry> renameAction;
        private ArgAction<Selection> moveAction;

        private readonly IExplorerMediator explorer;
        private readonly IOutlookAddinUtil addinUtil;
        /// <summary>
        /// Set only by SetupCreateFolderActions. FillContextMenu, EnableActions and AcceptShortcut
        /// all dereference it, so that setup must come first.
        /// </summary>
        private CreateFolderTracker createFolderTracker;

        /// <summary>
        /// Menu items exist before any Setup method runs, because each Setup wraps its menu item in
        /// a MenuActionControl.
        /// </summary>
        public FileFolderActionsTracker(IExplorerMediator explorer, IOutlookAddinUtil addinUtil)
        {
            this.explorer = explorer;
            this.addinUtil = addinUtil;
            this.CreateMenuItems();
        }

        /// <summary>
        /// Each Append call writes shared menu-action fields, so every context menu overwrites the
        /// arguments left by the previous one. Create-folder entries are delegated to the
        /// create-folder tracker between move and delete.
        /// </summary>
        public void FillContextMenu(ContextMenuArgs args)
        {
            AppendDistributeAction(args);
            AppendDownloadAction(args);
            AppendUploadAction(args);
            AppendMoveAction(args);
            createFolderTracker.FillContextMenu(args);
            AppendDeleteAction(args);
            AppendRenameAction(args);
            AppendPropertiesAction(args);
        }

        private void AppendDistributeAction(ContextMenuArgs args)
        {
            args.MenuTemplate.SetItem(BrowserContextMenuItemType.SEND_THRU, this.distributeMenuItem);
            this.distributeMenuAction.Arg = args.Selection;
            this.distributeMenuAction.Enabled = addinUtil.CanDistribute(args.Selection.SelectedItems);
        }

        private void AppendDownloadAction(ContextMenuArgs args)
        {
            args.MenuTemplate.SetItem(BrowserContextMenuItemType.DOWNLOAD, this.downloadMenuItem);
            // Download receives the whole list of selected items, not just the clicked entry.
            this.downloadMenuAction.Enabled = CanDownload.Items(args.Selection.SelectedItems);
            this.downloadMenuAction.Arg = args.Selection.SelectedItems;
        }

        private void AppendUploadAction(ContextMenuArgs args)
        {
            args.MenuTemplate.SetItem(BrowserContextMenuItemType.UPLOAD, this.uploadMenuItem);
            // The upload check is computed once, and its Target and UploadPossible feed all three
            // upload menu actions, so the parent item and both sub-items always agree.
            CanUpload uploadOption = CanUploadToSelection(args.Selection);

            this.uploadFilesMenuAction.Enabled = uploadOption.UploadPossible;
            this.uploadFilesMenuAction.Arg = uploadOption.Target;

            this.uploadFoldersMenuAction.Enabled = uploadOption.UploadPossible;
            this.uploadFoldersMenuAction.Arg = uploadOption.Target;

            this.uploadDefaultMenuAction.Enabled = uploadOption.UploadPossible;
            // uploadDefaultMenuAction is typed on IFolder, so the target is cast; this action only
            // carries the shared enabled flag and argument for the parent Upload item.
            this.uploadDefaultMenuAction.Arg = (IFolder)uploadOption.Target;
        }

        private void AppendMoveAction(ContextMenuArgs args)
        {
            // When the selection's parent is a SearchFolder, Move is left out of the template and
            // moveMenuAction keeps the Arg and Enabled it had from an earlier menu.
            if (!(args.Selection.Parent is SearchFolder))
            {
                args.MenuTemplate.SetItem(BrowserContextMenuItemType.MOVE, this.moveMenuItem);
                this.moveMenuAction.Arg = args.Selection;
                this.moveMenuAction.Enabled = CanMove.Selection(args.Selection, this.explorer.Model);
            }
        }

        private void AppendDeleteAction(ContextMenuArgs args)
        {
            // Delete, rename and properties are added only when the right-click hit an entry; on
            // empty space args.Entry is null and these items are skipped.
            if (args.Entry != null)
            {
                args.MenuTemplate.SetItem(BrowserContextMenuItemType.DELETE, this.deleteMenuItem);
                // Arg is the whole selection, so deleting from the menu acts on every selected
                // item, not only the clicked one.
                this.deleteMenuAction.Arg = args.Selection.SelectedItems;
                this.deleteMenuAction.Enabled = CanDelete.Items(args.Selection.SelectedItems);
            }
        }

        private void AppendRenameAction(ContextMenuArgs args)
        {
            if (args.Entry != null)
            {
                args.MenuTemplate.SetItem(BrowserContextMenuItemType.RENAME, this.renameMenuItem);
                // Arg is the clicked entry, but enabling needs exactly one selected item; with two
                // items selected Count is 2 and rename stays disabled even if the clicked entry
                // could be renamed.
                this.renameMenuAction.Arg = args.Entry;
                bool canRename = args.Selection.SelectedItems.Count == 1 && CanRename.Entry(args.Selection.SelectedItems[0]);
                this.renameMenuAction.Enabled = canRename;
            }
        }

        private void AppendPropertiesAction(ContextMenuArgs args)
        {
            if (args.Entry != null)
            {
                args.MenuTemplate.SetItem(BrowserContextMenuItemType.PROPERTIES, this.propertiesMenuItem);
                // Arg is the clicked entry while CanViewProperties judges the whole selection.
                // Unlike UpdatePropertiesAction, there is no single-item check here.
                this.propertiesMenuAction.Arg = args.Entry;
                this.propertiesMenuAction.Enabled = new CanViewProperties().Of(args.Selection);
            }
        }

        /// <summary>
        /// The selection is read once, so every registered action is updated from the same
        /// snapshot. Only delete also looks at the focused area. Create-folder actions are not
        /// refreshed here.
        /// </summary>
        public void UpdateActions()
        {
            Selection selection = explorer.SelectionProvider.Selection;
            UpdateDistributeAction(selection);
            UpdateDownloadAction(selection);
            UpdateUploadAction(selection);
            UpdateMoveAction(selection);
            UpdateDeleteAction(selection, explorer.SelectionProvider.FocusedArea);
            UpdateRenameAction(selection);
            UpdatePropertiesAction(selection);
        }

        private void UpdateDistributeAction(Selection selection)
        {
            // Distribute receives the Selection object itself, not its item list, as does move.
            this.distributeAction.Arg = selection;
            this.distributeAction.Enabled = addinUtil.CanDistribute(selection.SelectedItems);
        }

        private void UpdateDownloadAction(Selection selection)
        {
            this.downloadAction.Enabled = CanDownload.Items(selection.SelectedItems);
            this.downloadAction.Arg = selection.SelectedItems;
        }

        private void UpdateUploadAction(Selection selection)
        {
            // As in the menu path, one upload check drives the files, folders and default upload
            // actions alike.
            CanUpload uploadOption = CanUploadToSelection(selection);
            this.uploadFiles.Arg = uploadOption.Target;
            this.uploadFiles.Enabled = uploadOption.UploadPossible;

            this.uploadFolders.Arg = uploadOption.Target;
            this.uploadFolders.Enabled = uploadOption.UploadPossible;

            // Here uploadDefault is typed on THRUFolder, so the target is assigned without the
            // IFolder cast used for its menu counterpart.
            this.uploadDefault.Arg = uploadOption.Target;
            this.uploadDefault.Enabled = uploadOption.UploadPossible;
        }

        private void UpdateMoveAction(Selection selection)
        {
            this.moveAction.Arg = selection;
            // Unlike AppendMoveAction, there is no SearchFolder check here, so the registered move
            // action is always refreshed.
            this.moveAction.Enabled = CanMove.Selection(selection, this.explorer.Model);
        }

        private void UpdateDeleteAction(Selection selection, FocusedArea focusedArea)
        {
            this.deleteAction.Arg = selection.SelectedItems;
            // Delete stays disabled while the focus is in neither pane, even if the selection
            // could be deleted, so the Del shortcut does not act on the selection from there.
            this.deleteAction.Enabled = focusedArea != FocusedArea.OTHER && CanDelete.Items(selection.SelectedItems);
        }

        private void UpdateRenameAction(Selection selection)
        {
            // With zero or several items selected, Arg is cleared to null and the action disabled;
            // for example, three selected items give Arg null and Enabled false.
            if (selection.SelectedItems.Count == 1)
            {
                this.renameAction.Arg = selection.SelectedItems[0];
                this.renameAction.Enabled = CanRename.Entry(selection.SelectedItems[0]);
            }
            else
            {
                this.renameAction.Arg = null;
                this.renameAction.Enabled = false;
            }
        }

        private void UpdatePropertiesAction(Selection selection)
        {
            // The registered properties action requires exactly one selected item before
            // CanViewProperties is asked; otherwise Arg is cleared to null.
            if (selection.SelectedItems.Count == 1)
            {
                this.propertiesAction.Arg = selection.SelectedItems[0];
                this.propertiesAction.Enabled = new CanViewProperties().Of(selection);
            }
            else
            {
                this.propertiesAction.Arg = null;
                this.propertiesAction.Enabled = false;
            }
        }

        /// <summary>
        /// CanUpload records its result in its own state when To runs, and the caller reads Target
        /// and UploadPossible from the returned object.
        /// </summary>
        private CanUpload CanUploadToSelection(Selection selection)
        {
            CanUpload canUpload = new CanUpload();
            canUpload.To(selection);
            return canUpload;
        }


        public void SetupCreateFolderActions(IBrowserControlsRegistry controls, Action<THRUFolder> action)
        {
            // The tracker is built through CreateFolderTracker.TM with the explorer's selection
            // provider, so it can follow the same selection this class uses.
            this.createFolderTracker = CreateFolderTracker.TM(controls, action, explorer.SelectionProvider);
        }

        public void SetupPropertiesActions(IBrowserControlsRegistry controls,
                                           NORSALIO.Common.GUI.Actions.Actions actions,
                                           Action<IModelEntry> action)
        {
            // The menu action is local to the menu item; only the registered copy, which runs the
            // same delegate, gets the browser controls and the Alt+Enter shortcut.
            this.propertiesMenuAction = new ArgAction<IModelEntry>(action);
            this.propertiesMenuAction.AddControl(new MenuActionControl(propertiesMenuItem));
            this.propertiesAction = actions.AddAction(new ArgAction<IModelEntry>(action));
            this.propertiesAction.AddControls(controls.GetControlsForAction(BrowserActions.PROPERTIES));
            this.propertiesAction.AddShortcut(new KeyStroke("Alt+Enter"));
        }

        public void SetupDeleteActions(IBrowserControlsRegistry controls,
                                       NORSALIO.Common.GUI.Actions.Actions actions,
                                       Action<IList<IModelEntry>> action)
        {
            // Both delete actions wrap the same delegate, which receives the full list of selected
            // entries.
            this.deleteMenuAction = new ArgAction<IList<IModelEntry>>(action);
            this.deleteMenuAction.AddControl(new MenuActionControl(deleteMenuItem));
            this.deleteAction = actions.AddAction(new ArgAction<IList<IModelEntry>>(action));
            // The Del shortcut is bound to the registered action, which UpdateDeleteAction
            // disables while the focus is in neither pane.
            this.deleteAction.AddShortcut(new KeyStroke("Del"));
            this.deleteAction.AddControls(controls.GetControlsForAction(BrowserActions.DELETE));
        }

        public void SetupRenameActions(IBrowserControlsRegistry controls,
                                       NORSALIO.Common.GUI.Actions.Actions actions,
                                       Action<IModelEntry> action)
        {
            // Rename gets no shortcut here; F2 is set directly on the rename menu item in
            // CreateMenuItems.
            this.renameMenuAction = new ArgAction<IModelEntry>(action);
            this.renameMenuAction.AddControl(new MenuActionControl(renameMenuItem));
            this.renameAction = actions.AddAction(new ArgAction<IModelEntry>(action));
            this.renameAction.AddControls(controls.GetControlsForAction(BrowserActions.RENAME));
        }

        public void SetupMoveActions(IBrowserControlsRegistry controls, NORSALIO.Common.GUI.Actions.Actions actions, Action<Selection> action)
        {
            this.moveMenuAction = new ArgAction<Selection>(action);
            this.moveMenuAction.AddControl(new MenuActionControl(moveMenuItem));
            this.moveAction = actions.AddAction(new ArgAction<Selection>(action));
            // Move uses the controls registered under MOVE.
            this.moveAction.AddControls(controls.GetControlsForAction(BrowserActions.MOVE));
        }

        public void SetupUploadFilesActions(IBrowserControlsRegistry controls,
                                            NORSALIO.Common.GUI.Actions.Actions actions,
                                            Action<THRUFolder> action)
        {
            this.uploadFilesMenuAction = new ArgAction<THRUFolder>(action);
            this.uploadFilesMenuAction.AddControl(new MenuActionControl(uploadFilesMenuItem));
            // The parent Upload menu action is built from Do.NothingWith rather than the upload
            // delegate; it carries only the enabled state and argument for the item holding the
            // Files and Folders sub-items.
            this.uploadDefaultMenuAction = new ArgAction<IFolder>(Do.NothingWith<IFolder>());
            this.uploadDefaultMenuAction.AddControl(new MenuActionControl(uploadMenuItem));
            this.uploadFiles = actions.AddAction(new ArgAction<THRUFolder>(action));
            this.uploadFiles.AddControls(controls.GetControlsForAction(BrowserActions.UPLOAD_FILES));
            // Ctrl+PgUp is bound to the registered upload-files action only; the menu action has
            // no shortcut.
            this.uploadFiles.AddShortcut(new KeyStroke("Ctrl + PgUp"));
            // Unlike its menu counterpart, the registered default-upload action runs the same
            // upload-files delegate and is bound to the UPLOAD_DEFAULT controls.
            this.uploadDefault = actions.AddAction(new ArgAction<THRUFolder>(action));
            this.uploadDefault.AddControls(controls.GetControlsForAction(BrowserActions.UPLOAD_DEFAULT));
        }

        public void SetupUploadFoldersActions(IBrowserControlsRegistry controls,
                                              NORSALIO.Common.GUI.Actions.Actions actions,
                                              Action<THRUFolder> action)
        {
            this.uploadFoldersMenuAction = new ArgAction<THRUFolder>(action);
            this.uploadFoldersMenuAction.AddControl(new MenuActionControl(uploadFoldersMenuItem));
            // Upload folders has no shortcut; it is reached only through its menu item and the
            // UPLOAD_FOLDERS controls.
            this.uploadFolders = actions.AddAction(new ArgAction<THRUFolder>(action));
            this.uploadFolders.AddControls(controls.GetControlsForAction(BrowserActions.UPLOAD_FOLDERS));
        }

        public void SetupDownloadActions(IBrowserControlsRegistry controls,
                                         NORSALIO.Common.GUI.Actions.Actions actions,
                                         Action<IList<IModelEntry>> action)
        {
            this.downloadMenuAction = new ArgAction<IList<IModelEntry>>(action);
            this.downloadMenuAction.AddControl(new MenuActionControl(downloadMenuItem));
            this.downloadAction = actions.AddAction(new ArgAction<IList<IModelEntry>>(action));
            this.downloadAction.AddShortcut(new KeyStroke("Ctrl + PgDn"));
            // Download uses the controls registered under DOWNLOAD. Ctrl+PgDn pairs with
            // Ctrl+PgUp for uploading files.
            this.downloadAction.AddControls(controls.GetControlsForAction(BrowserActions.DOWNLOAD));
        }

        public void SetupDistributeActions(IBrowserControlsRegistry controls,
                                           NORSALIO.Common.GUI.Actions.Actions actions,
                                           Action<Selection> action)
        {
            this.distributeMenuAction = new ArgAction<Selection>(action);
            this.distributeMenuAction.AddControl(new MenuActionControl(distributeMenuItem));
            // Distribute is bound to the controls registered under SEND_THRU, matching the
            // SEND_THRU slot its menu item fills.
            this.distributeAction = actions.AddAction(new ArgAction<Selection>(action));
            this.distributeAction.AddControls(controls.GetControlsForAction(BrowserActions.SEND_THRU));
        }

        private void CreateMenuItems()
        {
            // In WinForms menu text, an ampersand marks the next letter as the item's access key,
            // so "&Send THRU..." is reached with S.
            this.distributeMenuItem = new MenuItem("&Send THRU...");
            this.downloadMenuItem = new MenuItem("&Download...");
            this.uploadMenuItem = new MenuItem("&Upload");
            this.uploadFilesMenuItem = new MenuItem("F&iles to this Folder...");
            this.uploadFoldersMenuItem = new MenuItem("&Folders to this Folder...");
            // Files and Folders become sub-items of Upload, so the Upload item itself shows only
            // as a submenu in the context menu.
            this.uploadMenuItem.MenuItems.Add(this.uploadFilesMenuItem);
            this.uploadMenuItem.MenuItems.Add(this.uploadFoldersMenuItem);
            this.moveMenuItem = new MenuItem("&Move to Folder...");
            this.deleteMenuItem = new MenuItem("&Delete");
            this.renameMenuItem = new MenuItem("Re&name");
            // F2 is a WinForms menu shortcut on the item itself, not a KeyStroke registered on
            // renameAction.
            this.renameMenuItem.Shortcut = Shortcut.F2;
            this.propertiesMenuItem = new MenuItem("&Properties");
        }

        /// <summary>
        /// Only create-folder actions are enabled or disabled here; every other action keeps the
        /// state set by UpdateActions or FillContextMenu.
        /// </summary>
        public void EnableActions(Boolean enable)
        {
            createFolderTracker.EnableActions(enable);
        }

        public void AcceptShortcut(KeyEventArgs args)
        {
            // Only the create-folder tracker sees forwarded shortcuts; the other actions get their
            // shortcuts through the KeyStroke bindings made in the Setup methods.
            createFolderTracker.AcceptShortcut(args);
        }
    }
}
