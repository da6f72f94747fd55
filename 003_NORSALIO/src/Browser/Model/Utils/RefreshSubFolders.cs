/*
 * Implements the subfolder refresher by keeping only the subfolders of type FolderType, casting
 * them down, and passing the owning folder and that typed list to the processor delegate. Whatever
 * the processor returns becomes the result.
 */
using System.Collections.Generic;

using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;

namespace NORSALIO.Browser.Model.Utils
{
	public class RefreshSubFolders<FolderType, ResultType> : ISubFoldersRefresher<ResultType> where FolderType : IFolder
	{
		private FolderType folder;
		private BinaryConverter<FolderType, IList<FolderType>, ResultType> processor;

		public RefreshSubFolders(FolderType folder, BinaryConverter<FolderType, IList<FolderType>, ResultType> processor)
		{
			this.folder	  = folder;
			this.processor = processor;
		}

		#region ISubFoldersRefresher members

		public ResultType Process(IList<IFolder> subfolders)
		{
			return processor(folder, CastSubFolders(subfolders));
		}

		#endregion ISubFoldersRefresher members

		List<FolderType> CastSubFolders(IList<IFolder> subfolders)
		{
			// Copying into a List makes FindAll usable on any IList. Entries of other types are
			// dropped, and so are nulls because "is" yields false for null, so the processor may
			// receive an empty list.
			List<IFolder> filteredFolders = new List<IFolder>(subfolders).FindAll(MatchFolder);
			return filteredFolders.ConvertAll(Cast<IFolder>.DownTo<FolderType>());
		}

		static bool MatchFolder(IFolder folder)
		{
			return folder is FolderType;
		}
	}
}
