/*
 * Deletes a whole list of browser model entries in one call.
 */
using System.Collections;
using System.Collections.Generic;
using NORSALIO.Common.GUI;
using NORSALIO.Browser.Model;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
	public interface IFileFolderDeleter
	{
		void Delete(IList<IModelEntry> itemsToDelete);
	}
}
