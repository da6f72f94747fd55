/*
 * Runs one search against the web service and streams the results into the search folder of the
 * model. DoUpdateModel makes sure the folder sits under the root and resets its counters. It then
 * asks for the first page of folders and of files to learn the total matches, pages through each
 * kind, and adds the entries in chunks. CheckStop is called between steps; on a stop or any other
 * failure, EndSearch clears the searching flag and the exception is rethrown. The query is copied
 * at construction, so later changes to the folder's SearchString do not affect this run.
 */
using NORSALIO.WS;
using System;
using NORSALIO.Browser.Model.Updater;
using System.Collections.Generic;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Search;
using System.Threading;
using NORSALIO.Common.Utils;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Browser.Model.Search
{
	public class SearchFolderLoader : BaseModelUpdater
	{
		/// <summary>
		/// Entries per Model.Add call when a page of results is added; see AddToModel.
		/// </summary>
		private const int MODEL_DATA_ADD_CHUNK = 100;
		private IFTHWebService service;
		private SearchFolder folder;
		private string searchString;

		public SearchFolderLoader(IFTHWebService service, IModelUpdate model, SearchFolder folder) : base(model, folder.Key)
		{
			this.service = service;
			this.folder = folder;
			this.searchString = folder.SearchString;
		}

		public SearchFolderLoader(IFTHWebService service, IModelUpdate model) : this(service, model, new SearchFolder())
		{
		}

		protected override void DoUpdateModel()
		{
			try
			{
				CreateSearchFolder();
				// With an empty query the folder is only added under the root, and no search state
				// changes.
				if (!Is.NullOrEmpty(searchString))
				{	StartSearch();
					
					service.GetRootFolder();
					ChangeFolder(folder);
		
					NORSALIOFolderSearchPagingData foldersData = null;
					LongOperation(delegate()
					{	foldersData = service.SearchForFolders2(searchString, 0, BrowsingConsts.SEARCH_CHUNK_SIZE);
					    folder.FoldersMatched = foldersData.TotalMatchingFolders;
					});
					UpdateFolder();
				
					NORSALIOFileSearchPagingData filesData = null;
					LongOperation(delegate()
					{	filesData = service.SearchForFiles2(searchString, 0, BrowsingConsts.SEARCH_CHUNK_SIZE);
					    folder.FilesMatched = filesData.TotalMatchingFiles;
					});
					UpdateFolder();

					FetchFolders(foldersData);
					FetchFiles(filesData);
					EndSearch();
				}
			} catch (Exception e)
			{
				// A stop marks the search as aborted, and any other failure is stored on the
				// folder; both still end the search before rethrowing.
				if (e is UpdaterStoppedException)
				{ folder.SearchAborted = true; } else
				{ folder.Error = e; }

				EndSearch();
				throw;
			}
		}

		private void FetchFolders(NORSALIOFolderSearchPagingData foldersData)
		{
			LongOperation(delegate()
			{
				AddFoldersToModel(foldersData.PageFolders);
				int fetched = foldersData.PageFolders.Length;
				UpdateFolder();

				// A full page means more may follow, so the next page starts at
				// RequestedStartIndex plus the chunk size. With a chunk of 50 and 120 matches,
				// pages of 50, 50 and 20 are fetched. With exactly 100 matches, a third, empty
				// page is requested and ends the recursion.
				if (fetched == BrowsingConsts.SEARCH_CHUNK_SIZE)
				{	int newPagingIndex = foldersData.RequestedStartIndex + BrowsingConsts.SEARCH_CHUNK_SIZE;
					FetchFolders(service.SearchForFolders2(foldersData.SearchString, newPagingIndex, BrowsingConsts.SEARCH_CHUNK_SIZE));
				}	
			});
		}

		private void FetchFiles(NORSALIOFileSearchPagingData filesData)
		{
			LongOperation(delegate()
			{
				AddFilesToModel(filesData.PageFiles);
				int fetched = filesData.PageFiles.Length;
				UpdateFolder();

				if (fetched == BrowsingConsts.SEARCH_CHUNK_SIZE)
				{	int newPagingIndex = filesData.RequestedStartIndex + BrowsingConsts.SEARCH_CHUNK_SIZE;
					FetchFiles(service.SearchForFiles2(filesData.SearchString, newPagingIndex, BrowsingConsts.SEARCH_CHUNK_SIZE));
				}	
			});
		}

		/// <summary>
		/// CheckStop runs before and after each action, so every server call is bracketed by a stop
		/// check.
		/// </summary>
		private void LongOperation(NoArgsAction action)
		{
			CheckStop();
			action();
			CheckStop();
		}

		private void StartSearch()
		{
			// Removes earlier results from the model and zeroes the counters before the new totals
			// arrive.
			this.Model.Clean(folder);
			folder.Searching = true;
			folder.SearchAborted = false;
			folder.FoldersMatched = 0;
			folder.FilesMatched = 0;
			folder.FoldersFetched = 0;
			folder.FilesFetched = 0;
			folder.Error = null;
		}

		private void EndSearch()
		{
			folder.Searching = false;
			FolderUpdated(folder);
		}

		private void UpdateFolder()
		{
			// Sets Searching again and reports the entry as updated, so views of it can pick up
			// the new counts.
			folder.Searching = true;
			this.Model.EntryUpdated(folder);
		}

		private void CreateSearchFolder()
		{
			// Adds the search folder as a child of the root when the root has no children or does
			// not contain it.
			IList<IModelEntry> children = this.Model.GetChildren(this.Model.Root);
			if (Is.NullOrEmptyList<IModelEntry>(children) || !children.Contains(folder))
			{ 
				this.Model.Add(this.Model.Root.Key, New.List<IModelEntry>(folder));
			}
		}

		private void AddFoldersToModel(NORSALIOFolderData[] folders)
		{
			AddToModel<NORSALIOFolderData>(folders, delegate(int start, int length)
			{
				this.Model.Add(folder.Key, CreateTHRU.SearchEntries(folders, start, start + length));
				// The counter grows only by what was just added, so Fetched follows the model.
				folder.FoldersFetched += length;
			});
		}

		private void AddFilesToModel(NORSALIOFileData[] files)
		{
			AddToModel<NORSALIOFileData>(files, delegate(int start, int length)
			{
				this.Model.Add(folder.Key, CreateTHRU.SearchEntries(files, start, start + length));
				folder.FilesFetched += length;
			});
		}

		private void AddToModel<T>(T[] data, BinaryAction<int, int> adder)
		{
			int start = 0;
			do
			{	int length = MODEL_DATA_ADD_CHUNK + start > data.Length ? data.Length - start : MODEL_DATA_ADD_CHUNK;
				adder(start, length);
				start += length;
				// Each chunk is followed by a stop check and a one-second pause, the last chunk
				// included.
				CheckStop();
				Thread.Sleep(1000);
			} while (start < data.Length);
		}

		
	}
}
