/*
 * Loads folders and files from the file system through an IFSService. The desktop is the root, and
 * Refresh hands the folder to the service. LoadFolder gathers the subfolders and files, passes
 * them to the callback, then removes from the model the children that are no longer on disk. Every
 * folder given to Refresh or LoadFolder must be an FSFolder.
 */
using System;
using System.Diagnostics;
using NORSALIO.Common;
using System.Collections.Generic;

namespace NORSALIO.Browser.Model.FS
{
	/// <summary>
	/// Loading data of an entry and its children from the filesystem
	/// </summary>
	public class FSNavigatingStrategy : IFolderLoadingStrategy
	{
		private IFSService service;
		
		public FSNavigatingStrategy(IFSService service) { this.service = service; }
		
		public IFolder GetRoot() { return service.GetDesktop(); }
		
		public IFolder Refresh(IFolder folder)
		{
			Debug.Assert(folder is FSFolder);
			return (IFolder) service.RefreshFolder((FSFolder) folder);
		}
		
		public void LoadFolder(IModelUpdate model, IFolder folder, Action<LoadFolderEventArgs> dataLoaded)
		{	
			Debug.Assert(folder is FSFolder);
			FSFolder fsFolder = (FSFolder) folder;
			List<IModelEntry> folders = service.GetFolders(fsFolder);
			List<FSFile> files = service.GetFiles(fsFolder);
			
			// Folders and files are merged by key. Dictionary.Add throws ArgumentException if two
			// entries share a key.
			Dictionary<IModelEntryKey, IModelEntry> contents = new Dictionary<IModelEntryKey, IModelEntry>(folders.Count + files.Count);
			CopyToDictionary(contents, folders);
			CopyToDictionary(contents, files);
			
			// Return updated folders and files. They probably were deleted in the meantime from the file system,
			// and those entries shouldn't be returned in this session
			List<IModelEntry> entries = new List<IModelEntry>(contents.Count);
			Common.CollectionUtils.Copy.To(entries).From(contents.Values);
			
			// The callback runs before pruning, so the model first gets the fresh entries. Only
			// then are its children compared against the loaded keys.
			dataLoaded(new LoadFolderEventArgs(entries, true, fsFolder));
			
			// Example: the model holds a, b and c, and the disk now holds a, c and d; only b is
			// removed.
			List<IModelEntry> removedEntries = GetDeletedEntries(contents, model.GetChildren(folder));
			model.Remove(folder.Key, removedEntries);
		}
		
		private static void CopyToDictionary<T>(Dictionary<IModelEntryKey, IModelEntry> contents, List<T> entries) where T : IModelEntry
		{
			foreach (T entry in entries) { contents.Add(entry.Key, entry); }
		}

		/// <summary>
		/// A null child list gives nothing to remove.
		/// </summary>
		private static List<IModelEntry> GetDeletedEntries(Dictionary<IModelEntryKey, IModelEntry> loadedEntries, 
		                                                   System.Collections.ObjectModel.ReadOnlyCollection<IModelEntry> entries)
		{
			List<IModelEntry> removedEntries = new List<IModelEntry>();
			if (entries != null)
			{
				foreach (IModelEntry e in entries)
				{
					if (!loadedEntries.ContainsKey(e.Key))
					{ removedEntries.Add(e); }
				}
			}
			return removedEntries;
		}		
	}
}
