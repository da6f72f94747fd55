/*
 * A single model folder that holds the latest search results and the state of that search: the
 * query, whether a search is running, matched and fetched counts, an abort flag, an error and a
 * history of recent queries. SearchFolderLoader resets and fills these counters while it runs, and
 * DisplayName reads them to show progress.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Browser.Model.Search
{
	public class SearchFolder : FolderBase
	{
		private string searchString;
		private bool searching;
		private int foldersMatched;
		private int filesMatched;
		private int foldersFetched;
		private int filesFetched;
		private Exception error;

		private bool searchAborted;
		private List<string> searchHistory = new List<string>();

		/// <summary>
		/// Every instance is built with the one SearchFolderKey instance.
		/// </summary>
		public SearchFolder() : base(SearchFolderKey.Instance)
		{
		}

		public string SearchString
		{
			get { return searchString; }
			set
			{
				searchString = value;
				// A null or empty string changes the query but not the history. Otherwise the
				// string moves to the front without duplicates: history [b, a] set to a gives [a,
				// b]. The list is then cut to the slice from 0 to 10.
				if (!Is.NullOrEmpty(value))
				{	if (searchHistory.Contains(value)) searchHistory.Remove(value);
					searchHistory.Insert(0, value);
					searchHistory = Slice.From<string>(searchHistory).List(0,10);
				}
			}
		}

		public override void Accept(IFolderVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override string Name
		{
			get { return "Last Search Results"; }
		}

		public override string DisplayName
		{
			// Counts appear only while searching and once something was fetched: 25 fetched of 120
			// matched gives "Last Search Results (25 of 120)".
			get { return Name + (searching && Fetched > 0 ? " (" + Fetched + " of " + Matched+ ")" : ""); }
		}

		public int Matched
		{
			get { return foldersMatched + filesMatched; }
		}

		public int Fetched
		{
			get { return foldersFetched + filesFetched; }
		}

		public bool SearchAborted
		{
			get { return searchAborted; }
			set {searchAborted = value; }
		}

		public bool CanSearchAgain
		{
			// Needs a stored non-empty query and no search in progress.
			get { return !Is.NullOrEmpty(searchString) && !Searching; }
		}

		public bool Searching
		{
			get { return searching; }
			set { searching = value; }
		}

		public int FoldersMatched
		{
			get { return foldersMatched; }
			set { foldersMatched = value; }
		}

		public int FilesMatched
		{
			get { return filesMatched; }
			set { filesMatched = value; }
		}

		public int FoldersFetched
		{
			get { return foldersFetched; }
			set { foldersFetched = value; }
		}

		public int FilesFetched
		{
			get { return filesFetched; }
			set { filesFetched = value; }
		}

		public Exception Error
		{
			get { return error; }
			set { error = value; }
		}

		public override UniversalDateTime Created
		{
			// Created and Modified both return the minimum date; no server record backs this
			// folder.
			get { return UniversalDateTime.Minimum; }
		}

		public override UniversalDateTime Modified
		{
			get { return UniversalDateTime.Minimum; }
		}

		public List<string> SearchHistory
		{
			get {return searchHistory; }
		}
	}
}
