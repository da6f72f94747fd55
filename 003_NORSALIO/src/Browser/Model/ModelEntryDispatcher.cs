#region using...
using System;
#endregion

namespace NORSALIO.Browser.Model
{
	/// <summary>
	/// This visitor is useful when you want to have different handling for different instances of IModelEntry (IFolder and IFile)
	/// You can define result that should be return by this visitor: one is returned from separate methods
	/// </summary>
	/// <typeparam name="ResultType">result of this visitor, result will be returned from different methods depending on visited class</typeparam>
	public class ModelEntryDispatcher<ResultType> : IModelEntryVisitor
	{
		/// <summary>
		/// Exactly one of these converters runs per visit, chosen by the runtime type through the
		/// Accept double dispatch.
		/// </summary>
		private Converter<IFile, ResultType> fileDispatcher;
		private Converter<IFolder, ResultType> folderDispatcher;

		/// <summary>
		/// Holds only the outcome of the most recent Visit; it keeps its default value until an
		/// entry has accepted this visitor.
		/// </summary>
		private ResultType result;

		/// <summary>
		/// Creates ModelEntryDispatcher with is able to dispatch each instance of IModelEntry into different handling (there are two different methods for IFolder and file IFile)
		/// </summary>
		/// <param name="fileDispatcher">process given instance of IFile</param>
		/// <param name="folderDispatcher">process given instance of IFolder</param>
		public ModelEntryDispatcher(Converter<IFile, ResultType> fileDispatcher, Converter<IFolder, ResultType> folderDispatcher)
		{
			this.fileDispatcher = fileDispatcher;
			this.folderDispatcher = folderDispatcher;
		}

		/// <summary>
		/// Give you result of visiting
		/// </summary>
		public ResultType Result
		{
			get { return result; }
		}

		#region IModelEntryVisitor Members
		/// <summary>
		/// Overwrites any earlier result, so one dispatcher reused across entries keeps only the
		/// last answer.
		/// </summary>
		public void Visit(IFile file)
		{
			result = fileDispatcher(file);
		}

		public void Visit(IFolder folder)
		{
			result = folderDispatcher(folder);
		}
		#endregion
	}
}
