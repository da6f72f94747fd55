/*
 * Visitor that forwards a visited entry to the file action or the folder action supplied by the
 * caller, so both kinds can be handled inline.
 */
using System;

namespace NORSALIO.Browser.Model.Utils
{
	public class ModelEntryVisitor : IModelEntryVisitor
	{
		Action<IFile> fileAction;
		Action<IFolder> folderAction;

		public ModelEntryVisitor(Action<IFile> fileAction, Action<IFolder> folderAction)
		{
			this.fileAction = fileAction;
			this.folderAction = folderAction;
		}

		public void Visit(IFile file)
		{
			fileAction(file);
		}

		public void Visit(IFolder folder)
		{
			folderAction(folder);
		}
	}
}
