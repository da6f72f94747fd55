/*
 * Handles rename events before and after a rename, and holds a settable Action that takes a model
 * entry.
 */
using System;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.View;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
	public interface IRenamer
	{
		void OnBeforeRename(RenameEventArgs args);

		void OnAfterRename(RenameEventArgs args);

		Action<IModelEntry> RenameAction { get; set; }
	}
}
