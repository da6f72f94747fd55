/*
 * Decides whether browser entries can be deleted, renamed or have their properties shown, by
 * visiting each IModelEntry and checking THRU permissions. CanDelete and CanRename are visitors.
 * Each Visit narrows a folder or file to its THRU type through Do.WithTHRUFolder or
 * Do.WithTHRUFile, and the callback sets the visitor's flag, so the flag stays false unless the
 * callback runs. CanViewProperties accepts only a single selected item and checks READ on it.
 */
namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
    using explorer = NORSALIO.TransferManager.Explorer;
    using browser = NORSALIO.Browser;
    using NORSALIO.Browser.Model;
	using NORSALIO.Browser.Model.THRU;
	using NORSALIO.Common.Utils;
    using NORSALIO.WS;
    using System;
    using System.Collections;
    using System.Collections.Generic;
	
					public class CanDelete : IModelEntryVisitor
					{
								/// <summary>
								/// Folder types that can never be deleted, whatever the
								/// permissions. They are matched against folder.Data.FolderType.
								/// </summary>
								private static IList undeletableFolders;

								static CanDelete()
								{
											undeletableFolders = new ArrayList();
											undeletableFolders.Add(THRUFolders.COMMON_FOLDER);
											undeletableFolders.Add(THRUFolders.OUTBOX_FOLDER);
											undeletableFolders.Add(THRUFolders.SENTITEMS_FOLDER);
											undeletableFolders.Add(THRUFolders.TRASH);
											undeletableFolders.Add(THRUFolders.MAILBOX);
											undeletableFolders.Add(THRUFolders.HOME_FOLDER);
								}

								private bool delete = false;

								private CanDelete() {}

								/// <summary>
								/// An empty list gives false, and otherwise every item must pass.
								/// The flag is reset before each item so one item's result does not
								/// carry into the next. Example: a file with DELETE and the Trash
								/// folder give true and false, so the result is false.
								/// </summary>
								public static bool Items(IList<IModelEntry> items)
								{
											if (items.Count == 0) return false;

											CanDelete visitor = new CanDelete();
											bool deletable = true;
											foreach (IModelEntry item in items)
											{
														visitor.delete = false;
														item.Accept(visitor);
														deletable &= visitor.delete;
											}
											return deletable;
								}

								public void Visit(IFolder folder)
								{
											folder.Accept(Do.WithTHRUFolder(THRUFolder));
								}

								private void THRUFolder(THRUFolder folder)
								{
											delete = !IsSpecialFolder(folder)
														&& PermissionUtil.HasPermission(folder, NORSALIOPermissions.DELETE);
								}

								private bool IsSpecialFolder(THRUFolder folder)
								{
											return undeletableFolders.Contains(folder.Data.FolderType);
								}

								public void Visit(IFile file)
								{
											file.Accept(Do.WithTHRUFile(THRUFile));
								}

								private void THRUFile(THRUFile file)
								{
											delete = PermissionUtil.HasPermission(file, NORSALIOPermissions.DELETE);
								}

					}
		/// <summary>
		/// The constructor runs the visit at once, so Entry only reads the flag that the visit left
		/// behind.
		/// </summary>
		public class CanRename : IModelEntryVisitor
		{
					private CanRename(IModelEntry entry)
					{
								renameEnabled = false;
								entry.Accept(this);
					}

					public static bool Entry(IModelEntry entry)
					{
								return new CanRename(entry).renameEnabled;
					}

					private bool renameEnabled = false;

					public void Visit(IFile file)
					{
								file.Accept(Do.WithTHRUFile(
											(thruFile) =>
											{
														renameEnabled = HasRenamePermission(thruFile);
											}));
					}

					public void Visit(IFolder folder)
					{
								folder.Accept(Do.WithTHRUFolder(
											(thruFolder) =>
											{
														// A folder can be renamed only if it is a common
														// folder with MODIFY or CREATE; a file needs just
														// one of those permissions.
														renameEnabled = thruFolder.IsCommon 
																	&& HasRenamePermission(thruFolder);
											}));
					}

					private static bool HasRenamePermission(THRUFolder folder)
					{
								return PermissionUtil.HasPermission(folder, NORSALIOPermissions.MODIFY)
											|| PermissionUtil.HasPermission(folder, NORSALIOPermissions.CREATE);
					}

					private static bool HasRenamePermission(THRUFile file)
					{
								return PermissionUtil.HasPermission(file, NORSALIOPermissions.MODIFY)
											|| PermissionUtil.HasPermission(file, NORSALIOPermissions.CREATE);
					}
		}
		internal class CanViewProperties
		{
					public bool Of(browser::Selection selection)
					{
								// Zero or several selected items always give false.
								if (selection.SelectedItems.Count != 1) return false;

								selection.SelectedItems[0].Accept(hasPermissions);

								return hasPermissions.Yes;
					}

					/// <summary>
					/// One permission checker, built for READ, is reused on every call to Of.
					/// </summary>
					private browser::Utils.Has hasPermissions = browser::Utils.Has.Permission(NORSALIOPermissions.READ);
		}
}
