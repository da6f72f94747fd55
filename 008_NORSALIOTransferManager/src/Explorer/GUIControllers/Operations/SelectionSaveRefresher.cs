/*
 * Keeps the selection across a silent folder refresh. It records the keys of the selected entries
 * and refreshes the folder. It then looks each key up in the model again, reselects the entries it
 * finds and calls the caller's callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORSALIO.Browser;
using NORSALIO.Browser.Controller;
using NORSALIO.Browser.Model;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
	/// <summary>
	/// Refreshes a folder silently and selects again the entries that were selected before and are
	/// still there.
	/// </summary>
	public class SelectionSaveRefresher
	{
		private readonly IFolder folder;
		private readonly IBrowserFacade explorer;

		public SelectionSaveRefresher(IFolder folder, IBrowserFacade explorer)
		{
			this.folder = folder;
			this.explorer = explorer;
		}

		public void Refresh(Action<NavigateArgs> refreshFinished)
		{
			List<IModelEntryKey> selected = explorer.SelectionProvider.Selection.SelectedItems
				.Select(entry => entry.Key).ToList();
			explorer.Browser.SilentRefresh(folder, args =>
			{
				foreach (IModelEntryKey key in selected)
				{
					IModelEntry entry = explorer.Model.GetEntry(key);
					// A key with no entry after the refresh is skipped rather than reselected.
					if (entry != null) explorer.SelectionChanger.AddToSelection(entry);
				}
				// refreshFinished runs only after reselection, so it sees the restored selection.
				refreshFinished(args);
			});
		}
	}
}
