/*
 * Visitor that maps a file to a value by calling the converter that matches its concrete type,
 * THRU or file-system, and storing the output in Result. Result keeps the value from the last
 * visit and holds the type's default before any visit.
 */
using System;

namespace NORSALIO.Browser.Model.Utils
{
	public class FileDispatcher<ResultType> : IFileVisitor
    {
		private Converter<THRU.THRUFile,ResultType> thruFileProcessor;
		private Converter<FS.FSFile,ResultType> fsFileProcessor;

		private ResultType result;

		public ResultType Result
		{
			get
			{
				return result;
			}
		}

        public FileDispatcher(Converter<THRU.THRUFile, ResultType> thruFileProcessor, Converter<FS.FSFile, ResultType> fsFileProcessor)
		{
			this.thruFileProcessor = thruFileProcessor;
			this.fsFileProcessor = fsFileProcessor;
		}

		public void Visit(THRU.THRUFile thruFile)
		{
            result = thruFileProcessor(thruFile);
		}

		public void Visit(FS.FSFile fsFile)
		{
            result = fsFileProcessor(fsFile);
		}
	}

}
