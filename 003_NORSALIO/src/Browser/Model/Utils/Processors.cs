/*
 * Strategies that turn a folder's subfolder list into a result. SubFoldersDispatcher keeps only
 * the subfolders of its type parameter, casts them, and passes them with its own folder to the
 * processor. IgnoreSubFoldersDispatcher returns a fixed value without reading the list.
 */
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.Utils;

namespace NORSALIO.Browser.Model.Utils
{
	public class SubFoldersDispatcher<FolderType, ResultType> : ISubFoldersDispatcher<ResultType> where FolderType : IFolder
	{
		private FolderType folder;
		private BinaryConverter<FolderType, IList<FolderType>, ResultType> processor;

		public SubFoldersDispatcher(FolderType folder, BinaryConverter<FolderType, IList<FolderType>, ResultType> processor)
		{
			this.folder = folder;
			this.processor = processor;
		}
		
		public ResultType Process(IList<IFolder> subfolders)
		{
			return processor(folder, CastSubFolders(subfolders));
		}

		private List<FolderType> CastSubFolders(IList<IFolder> subfolders)
		{
            // The list is copied because IList has no FindAll. With FolderType THRUFolder and
            // input of two THRU folders and one search folder, the processor receives just the two
            // THRU folders.
            List<IFolder> adequateSubfolders = new List<IFolder>(subfolders).FindAll(delegate(IFolder f) { return f is FolderType; });
            return adequateSubfolders.ConvertAll(Common.CollectionUtils.Cast<IFolder>.DownTo<FolderType>());
        }
	}
	
	public class IgnoreSubFoldersDispatcher<ResultType> : ISubFoldersDispatcher<ResultType>
	{
		private ResultType result;

		public IgnoreSubFoldersDispatcher(ResultType result)
		{
			this.result = result;
		}

		public ResultType Process(IList<IFolder> subfolders)
		{
			return result;
		}
	}

}
