/*
 * Visitor that runs one of two caller-supplied actions, depending on whether the visited file is a
 * THRU file or a file-system file.
 */
using System;
using NORSALIO.Common.Utils;

namespace NORSALIO.Browser.Model.Utils
{
	public class FileVisitor : IFileVisitor
	{
		Action<THRU.THRUFile> thruFileAction;
		Action<FS.FSFile> fsFileAction;

		public FileVisitor(Action<THRU.THRUFile> thruFileAction, Action<FS.FSFile> fsFileAction)
		{
			this.thruFileAction = thruFileAction;
			this.fsFileAction = fsFileAction;
		}

		public void Visit(THRU.THRUFile thruFile)
		{
			thruFileAction(thruFile);
		}

		public void Visit(FS.FSFile fsFile)
		{
			fsFileAction(fsFile);
		}

	}
}
