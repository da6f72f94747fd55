/*
 * Decides whether a selection can be moved, either in general or into a given folder; both static
 * methods build a CanMove whose constructor does all the work, then read canMoveAll. The
 * selection's parent must be a THRUFolder and the selection must not be empty. A given destination
 * must differ from that parent, allow CREATE and hold no entry whose name matches a selected one,
 * ignoring case. Then each entry is visited: a file needs DELETE on the parent, while a folder
 * must be common, allow DELETE and not lie on the destination's path.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Browser;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Explorer.Utils {
	public class CanMove : IModelEntryVisitor {

		/// <summary>
		/// The folder chain ending at the destination, whose last element is taken as the
		/// destination; it is null when no destination is given, which skips every check against
		/// the destination.
		/// </summary>
		private List<THRUFolder> destinationPath;
		private THRUFolder parent;
		private bool canMoveAll = false;
		private bool canMoveItem;

		private CanMove(THRUFolder destFolder, Selection content, IModel model) {
			this.destinationPath = (destFolder != null) ? NORSALIO.Common.Utils.Path.In(model).To<THRUFolder>(destFolder) : null;
			if (content.Parent is THRUFolder) {
				parent = (THRUFolder) content.Parent;
				IList<IModelEntry> newSiblings = (destFolder != null) ? model.GetChildren(destFolder) : null;
				bool canMoveBasically = CanMoveBasically(content, newSiblings);
				if (canMoveBasically) {
					canMoveAll = true;
					foreach (IModelEntry modelEntry in content.SelectedItems) {
						canMoveItem = false;
						modelEntry.Accept(this);
						// The results are ANDed; canMoveItem is reset first, so an entry that
						// neither Visit sets counts as not movable.
						canMoveAll &= canMoveItem;
					}
				}
			}
		}
		
		public static bool Selection(Selection content, IModel model) {
			// With no destination, only the parent's type, a non-empty selection and each entry's
			// permissions are checked.
			return new CanMove(null, content, model).canMoveAll;
		}
		
		public static bool ToFolder(THRUFolder destFolder, Selection content, IModel model) {
			return new CanMove(destFolder, content, model).canMoveAll;
		}

		private bool CanMoveBasically(Selection content, IList<IModelEntry> newSiblings) {
			if (content.SelectedItems.Count == 0) 
				return false;

			if (destinationPath != null) {
				THRUFolder dest = NORSALIO.Common.CollectionUtils.Last.Element(destinationPath);
				if (dest.Equals(content.Parent) || (!HaveCreatePermission(dest))) {
					return false;
				}
			}
			
			// check intersection of source and destination entry names
			if (!NORSALIO.Common.CollectionUtils.Is.NullOrEmptyList(newSiblings) && NamesIntersected(content.SelectedItems, newSiblings)) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Names are compared after ToLower, so "Report.PDF" clashes with an existing "report.pdf".
		/// File names are matched through an IFile predicate and folder names through an IFolder
		/// one, and the loop stops at the first clash.
		/// </summary>
		private bool NamesIntersected(IList<IModelEntry> items, IList<IModelEntry> siblings) {
			bool intersected = false;
			foreach (IModelEntry item in items) {
				item.Accept(new ModelEntryVisitor(
					delegate(IFile file) {
						intersected |= NORSALIO.Common.CollectionUtils.Find.All(siblings, delegate(IFile sibling) {
						                                        	return sibling.Name.ToLower() == file.Name.ToLower();
						                                        }).Count > 0;
					}, delegate(IFolder folder) {
					                            		intersected |= NORSALIO.Common.CollectionUtils.Find.All(siblings, delegate(IFolder sibling) {
					                            		                                        	return sibling.Name.ToLower() == folder.Name.ToLower();
					                            		                                        }).Count > 0;
					                            	}));
				if (intersected) {
					break;
				}
			}
			return intersected;
		}

		public void Visit(IFile file) {
			canMoveItem = HaveDeletePermission(parent);
		}

		public void Visit(IFolder f) {
			f.Accept(Do.WithTHRUFolder(
				delegate(THRUFolder folder) {
					canMoveItem = CanMoveFolder(folder);
				}));
		}

		private bool CanMoveFolder(THRUFolder folder) {
			if (IsUnmovableFolder(folder))
				return false;
			bool canMove = HaveDeletePermission(folder);
			if (canMove && destinationPath != null) {
				// A folder found on the destination path is the destination itself or one of its
				// ancestors, so moving it there would put it inside itself.
				if (destinationPath.Contains(folder))
					canMove = false;
			}
			return canMove;
		}

		private bool IsUnmovableFolder(THRUFolder folder) {
			return !folder.IsCommon;
		}


		public static bool HaveDeletePermission(THRUFolder folder) {
			if (folder == null)
				return false;
			return PermissionUtil.HasPermission(folder, NORSALIOPermissions.DELETE);
		}

		public static bool HaveCreatePermission(THRUFolder folder) {
			if (folder == null)
				return false;
			return PermissionUtil.HasPermission(folder, NORSALIOPermissions.CREATE);
		}
	}
}
