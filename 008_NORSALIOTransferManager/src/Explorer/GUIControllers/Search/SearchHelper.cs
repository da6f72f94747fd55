/*
 * Builds status texts for a search folder from its match and fetch counts, and a timestamp line
 * for the last search.
 */
using System;
using System.Windows.Forms;

using NORSALIO.Common.GUI;
using NORSALIO.Common.StringUtils;

using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Search;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Search
{
	public class SearchHelper
	{
		#region Public static methods

		public static string SearchStatus(SearchFolder folder)
		{
			if (folder.Matched > 0)
			{
				string of = Plural.ThirdPerson(" match", folder.Matched);
				string matched = FileFolderMessage(folder.FilesMatched, false, folder.FoldersMatched, false, of);
				
				// Fetched 0 does not count as partial. Trace: 1 folder and 2 files matched with 2
				// fetched gives "1 folder and 2 files" plus the match suffix, then ", 0 folders
				// and 2 files retrieved.", assuming 2 files and no folders were fetched.
				bool mayBeNotAllFetched = (folder.Fetched > 0 && folder.Fetched < folder.Matched);
				if (folder.SearchAborted || mayBeNotAllFetched)
				{
					matched += ", ";
					// Passing folder.FilesMatched > 0 and folder.FoldersMatched > 0 forces a zero
					// fetched count to appear for any kind that had matches.
					matched += FileFolderMessage(folder.FilesFetched, folder.FilesMatched > 0, folder.FoldersFetched, folder.FoldersMatched > 0, " retrieved");
				}
				
				return matched + ".";
			}
			else if (folder.Searching || folder.Error != null)
			{
				// Returns no text while searching or after an error, so no "no results" message
				// appears then.
				return "";
			}
			else
			{
				return "Search is complete. There are no results to display.";
			}
		}
		
		public static string FileFolderMessage(int files, bool showFilesAlways, int folders, bool showFoldersAlways, string suffix)
		{
			// Folders come first; a zero count is shown only when its flag forces it, and with
			// both counts zero and both flags false the result is the suffix alone.
			bool showFolders = folders > 0 || showFoldersAlways;
			bool showFiles = files > 0 || showFilesAlways;
			
			string message = "";
			if (showFolders) message += "" + folders + (folders != 1 ? " folders" : " folder");
			if (showFolders && showFiles) message += " and ";
			if (showFiles) message += "" + files + (files != 1 ? " files" : " file");
			message += suffix;
			
			return message;
		}

		public static string SearchResultsTime(DateTime lastSearchTime)
		{
			// "d" and "t" are the current culture's short date and short time formats.
			return "Search results from " + lastSearchTime.ToString("d") + 
				" at " + lastSearchTime.ToString("t");
		}

		#endregion
	}
}
