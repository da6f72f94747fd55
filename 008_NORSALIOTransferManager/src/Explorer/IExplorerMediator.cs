/*
 * Browser facade extended with the main form, silent refreshes of an entry's parent or of a folder
 * given by key, adding entries under a folder with selection, and disposal.
 */
using NORSALIO.Browser;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using System;
using System.Collections.Generic;

namespace NORSALIO.TransferManager.Explorer
{
	public interface IExplorerMediator : IBrowserFacade, IDisposable
	{
		IExplorerMainForm MainForm { get; }

		void SilentRefreshParent(IModelEntry entry);

		void SilentRefreshTHRUFolder(THRUFolderKey folderKey);

		void AddWithSelection(IModelEntryKey parentFolderKey, List<IModelEntry> entries);
	}
}
