/*
 * Visitor that maps a folder to a value through the converter for its concrete type (THRU,
 * file-system, search or custom) and leaves the output in Result, for the caller to read after the
 * visit. The three-argument constructor leaves the custom converter null, so custom folders then
 * do not change Result. Root folders are not expected and only trigger a debug failure. Result
 * holds whatever the last handled visit stored, so an instance reused across folders keeps earlier
 * values when a visit does not set it.
 */
using System;
using System.Diagnostics;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common;
using NORSALIO.Browser.Model.FS;

namespace NORSALIO.Browser.Model.Utils
{
	public class FolderDispatcher<ResultType> : IFolderVisitor
    {
		private Converter<THRUFolder,ResultType> thruFolderProcessor;
		private Converter<FSFolder, ResultType> fsFolderProcessor;
		private Converter<SearchFolder, ResultType> searchFolderProcessor;
		private Converter<Custom.CustomFolder, ResultType> customFolderProcessor;

		private ResultType result;

		public ResultType Result
		{
			get
			{
				return result;
			}
		}

		public FolderDispatcher(Converter<THRUFolder,ResultType> thruFolderProcessor, Converter<FSFolder, ResultType> fsFolderProcessor, Converter<SearchFolder, ResultType> searchFolderProcessor)
		{
			this.thruFolderProcessor = thruFolderProcessor;
			this.fsFolderProcessor = fsFolderProcessor;
			this.searchFolderProcessor = searchFolderProcessor;
		}

		/// <summary>
		/// Adds a converter for custom folders on top of the three required ones.
		/// </summary>
		public FolderDispatcher(Converter<THRUFolder,ResultType> thruFolderProcessor, Converter<FSFolder, ResultType> fsFolderProcessor, Converter<SearchFolder, ResultType> searchFolderProcessor, Converter<Custom.CustomFolder, ResultType> customFolderProcessor)
			: this(thruFolderProcessor, fsFolderProcessor, searchFolderProcessor)
		{
			this.customFolderProcessor = customFolderProcessor;
		}

		public void Visit(THRUFolder thruFolder)
		{
			result = thruFolderProcessor(thruFolder);
		}

		public void Visit(IRootModelFolder rootFolder)
		{
			// Debug.Fail is compiled only into debug builds, so in release builds a root folder
			// leaves Result unchanged.
			Debug.Fail("This method should not be called!");
		}
		
		public void Visit(Custom.CustomFolder customFolder)
		{
			// Without a converter for custom folders Result keeps its last value.
			if (customFolderProcessor != null)
			{
				result = customFolderProcessor(customFolder);
			}
		}
		
		public void Visit(FSFolder fsFolder)
		{
			result =fsFolderProcessor(fsFolder);
		}

		public void Visit(SearchFolder searchFolder)
		{
			result = searchFolderProcessor(searchFolder);
		}
	}

}
