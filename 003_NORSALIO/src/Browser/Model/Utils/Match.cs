/*
 * Builds predicates over model entries. Folder wraps a folder test in a visitor, so files always
 * yield false and folders yield the test's result.
 */
using System;
using NORSALIO.Common;

namespace NORSALIO.Browser.Model.Utils
{
	public class Match
	{
		public static Predicate<IModelEntry> Folder(Converter<IFolder, bool> matcher) 
		{
			return new FolderMatcher(matcher).Match;
		}

		private class FolderMatcher : IModelEntryVisitor
		{
			Converter<IFolder, bool> matcher;
			bool match;

			public FolderMatcher(Converter<IFolder, bool> matcher)
			{
				this.matcher = matcher;
			}

			public bool Match(IModelEntry entry)
			{
				// One FolderMatcher and its match field back each returned predicate, so the field
				// is reset on every call. Otherwise a file would return the previous folder's
				// result.
				match = false;
				entry.Accept(this);
				return match;
			}

			public void Visit(IFile file)
			{
			}

			public void Visit(IFolder folder)
			{
				match = matcher(folder);
			}
		}
	}
}
