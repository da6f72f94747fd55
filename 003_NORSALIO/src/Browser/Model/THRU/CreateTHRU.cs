/*
 * Converts web service folder and file records into model entries. Entries uses the FromData
 * factories and SearchEntries the FromSearch ones; for folders, these give THRUFolderKey and
 * SearchResultKey keys respectively.
 */
using System.Collections.Generic;
using NORSALIO.Browser.Model.Search;
using NORSALIO.WS;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Browser.Model.THRU
{
	class CreateTHRU
	{
		public static List<IModelEntry> Entries(IList<NORSALIOFolderData> folders)
		{
			// IList has no ConvertAll, so the records are copied into a List first.
			return new List<NORSALIOFolderData>(folders).ConvertAll<IModelEntry>(THRUFolder.FromData);
		}

		public static List<IModelEntry> Entries(IList<NORSALIOFileData> files)
		{
			return new List<NORSALIOFileData>(files).ConvertAll<IModelEntry>(THRUFile.FromData);
		}

		/// <summary>
		/// SearchFolderLoader passes begin = start and end = start + length for each chunk, such as
		/// 100 and 200 for the second chunk.
		/// </summary>
		public static List<IModelEntry> SearchEntries(IList<NORSALIOFolderData> folders, int begin, int end)
		{	return Slice.From<NORSALIOFolderData>(folders).List(begin, end).ConvertAll<IModelEntry>(THRUFolder.FromSearch);
		}

		public static List<IModelEntry> SearchEntries(IList<NORSALIOFileData> files, int begin, int end)
		{	return Slice.From<NORSALIOFileData>(files).List(begin, end).ConvertAll<IModelEntry>(THRUFile.FromSearch);
		}		
	}
}
