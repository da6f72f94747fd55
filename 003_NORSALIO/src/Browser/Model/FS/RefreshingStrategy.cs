/*
 * Reloads a folder and then, breadth first, each descendant that is in the expanded list. Each
 * single-folder load is handed to the wrapped IFolderLoadingStrategy, and its results are
 * re-wrapped before they reach the caller. GetRoot and Refresh pass straight through. The caller's
 * dataLoaded callback sees the first batch flagged as first and every later batch not.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common.Utils;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Model;
using NORSALIO.WS;
using NORSALIO.Browser.Model.Utils;

namespace NORSALIO.Browser.Model.FS
{
	public class RefreshingStrategy : IFolderLoadingStrategy
	{
		private IFolderLoadingStrategy loader;
		private IList<IFolder> expandedFolders;

		public RefreshingStrategy(IList<IFolder> expandedFolders, IFolderLoadingStrategy strategy)
		{
			loader = strategy;
			this.expandedFolders = expandedFolders;
		}

		public IFolder GetRoot()
		{
			return loader.GetRoot();
		}

		public IFolder Refresh (IFolder folder)
		{
			return loader.Refresh(folder);	
		}

		public void LoadFolder (IModelUpdate model, IFolder folder, Action<LoadFolderEventArgs> dataLoaded)
		{
			// Shared by every callback of this call and true only for the first batch: loading A
			// and then its expanded child B marks A's batch as first and B's not.
			bool isFirstDataLoading = true;
			model.Clean(folder);

			List<IFolder> foldersToLoad = new List<IFolder>();
			foldersToLoad.Add(folder);
			// The queue only grows inside the callback, so children are reached only when the
			// wrapped loader calls back before its LoadFolder returns.
			while (foldersToLoad.Count > 0)
			{	
				IFolder fldr = foldersToLoad[0];
				foldersToLoad.RemoveAt(0);
				loader.LoadFolder(model, fldr, delegate(LoadFolderEventArgs args)
				{	args = new LoadFolderEventArgs(args.Content, isFirstDataLoading, args.Parent);
					isFirstDataLoading = false;
					dataLoaded(args);
					UpdateFoldersToLoad(args.Content, foldersToLoad);
				});
			}
		}

		/// <summary>
		/// Enqueues each folder among the entries that expandedFolders contains, matched by
		/// Contains and so by the folders' Equals; the visitor skips files.
		/// </summary>
		private void UpdateFoldersToLoad(IList<IModelEntry> entries, List<IFolder> foldersToLoad)
		{
			foreach (IModelEntry entry in entries)
			{
				entry.Accept(new ModelEntryVisitor(Do.NothingWith<IFile>(), delegate(IFolder fldr)
				{	if (expandedFolders.Contains(fldr))
					{	foldersToLoad.Add(fldr);
					}
				}));
			}
		}
	}
}
