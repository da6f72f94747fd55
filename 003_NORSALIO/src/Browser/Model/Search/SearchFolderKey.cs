/*
 * Model key for the search results folder. The private constructor leaves Instance as the only
 * object, and Equals accepts any SearchFolderKey.
 */
using NORSALIO.Browser.Model.Utils;

namespace NORSALIO.Browser.Model.Search
{
	public class SearchFolderKey : IModelEntryKey
	{
		private SearchFolderKey() { }
		
		public override int GetHashCode()
		{
			return searchFolderHash;
		}

		public override bool Equals(object obj)
		{
			return (ReferenceEquals(this,obj) || obj is SearchFolderKey);
		}

		/// <summary>
		/// The hash is taken once from a fixed string, so it stays constant while the process runs.
		/// </summary>
		private static int searchFolderHash = "{8AE487CE-49A4-4d89-B699-98C8C854D30B}".GetHashCode();
		private static SearchFolderKey instance = new SearchFolderKey();

		public static SearchFolderKey Instance
		{
			get { return instance; }
		}
	}
}
