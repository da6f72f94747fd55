/*
 * Model key for one search result entry, kept apart from THRUFolderKey and THRUFileKey so a folder
 * or file can be listed as a search result under its own key.
 */
using System;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.WS;

namespace NORSALIO.Browser.Model.Search
{
	public class SearchResultKey : IModelEntryKey
	{
		private static readonly int searchResultHash = "{E5A1B226-6AAD-4a9b-A2F9-2FE4E46A68CD}".GetHashCode();
		private int resultId;
		private bool isFolder;

		/// <summary>
		/// Only the FromData factories build keys: a folder's FolderID with isFolder true, or a
		/// file's FileID with false.
		/// </summary>
		private SearchResultKey(int resultId, bool isFolder)
		{
			this.resultId = resultId;
			this.isFolder = isFolder;
		}

		public static SearchResultKey FromData(NORSALIOFolderData folderData)
		{
			return new SearchResultKey(folderData.FolderID, true);
		}

		public static SearchResultKey FromData(NORSALIOFileData fileData)
		{
			return new SearchResultKey(fileData.FileID, false);
		}

		public override int GetHashCode()
		{
			// Mixes a fixed seed, the id and the kind with a factor of 29, wrapping on overflow in
			// the default unchecked context. A folder and a file with the same id always end one
			// apart.
			int result = searchResultHash;
            result = 29 * result + resultId;
            result = 29 * result + (isFolder ? 1 : 0);
            return result;
		}

		public override bool Equals(object obj)
		{
			// Equal only when the other object is a SearchResultKey with the same id and the same
			// kind, so folder 7 and file 7 differ.
			if (ReferenceEquals(this, obj)) return true;
            SearchResultKey other = obj as SearchResultKey;
            if (other == null) return false;
            if (this.resultId != other.resultId) return false;
            if (!object.Equals(this.isFolder, other.isFolder)) return false;
            return true;
		}
	}
}
