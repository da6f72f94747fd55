/*
 * Visitor that runs a caller-supplied action for THRU, file-system or search folders and does
 * nothing for root and custom folders. The shorter constructors fill the missing actions with
 * no-op actions from Do.NothingWith, so a caller that only cares about THRU folders passes one
 * action.
 */
using System;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Common;
using NORSALIO.Common.Utils;

namespace NORSALIO.Browser.Model.Utils
{
	public class FolderVisitor : IFolderVisitor
    {
		Action<THRUFolder> thruFolderAction;
		Action<FSFolder> fsFolderAction;
		Action<SearchFolder> searchFolderAction;

		public FolderVisitor(Action<THRUFolder> thruFolderAction, Action<FSFolder> fsFolderAction, Action<SearchFolder> searchFolderAction)
		{
			this.thruFolderAction = thruFolderAction;
			this.fsFolderAction = fsFolderAction;
			this.searchFolderAction = searchFolderAction;
		}
		
		public FolderVisitor(Action<THRUFolder> thruFolderAction, Action<FSFolder> fsFolderAction) : this(thruFolderAction, fsFolderAction, Do.NothingWith<SearchFolder>())
        {
        }
		
		public FolderVisitor(Action<THRUFolder> thruFolderAction) : this(thruFolderAction, Do.NothingWith<FSFolder>())
        {
        }

		public void Visit(THRUFolder thruFolder)
		{
			thruFolderAction(thruFolder);
		}

		public void Visit(FSFolder fsFolder)
		{
			fsFolderAction(fsFolder);
		}

		public void Visit(SearchFolder searchFolder)
		{
			searchFolderAction(searchFolder);
		}

		/// <summary>
		/// Root folders are accepted without any action.
		/// </summary>
		public void Visit(IRootModelFolder rootFolder)
		{
		}

		/// <summary>
		/// Custom folders are accepted without any action, whichever constructor was used.
		/// </summary>
		public void Visit(Custom.CustomFolder customFolder)
		{
		}
	}

}
