/*
 * Builds user messages that describe a set of entries or attachments by their counts of files and
 * folders. Each public overload counts its input, entries through a visitor or attachments by
 * type, then passes the counts to one private Format. That method turns the counts into a phrase
 * and inserts it as format argument {0} in front of the caller's arguments. The phrase either uses
 * Plural.Name with the counts or keeps the plain plural words.
 */
using System;
using System.Collections.Generic;

using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.StringUtils;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Utils;

namespace NORSALIO.Browser.Utils
{
	public class FileFolderMessage
	{
		public static string Format(string message, IList<IModelEntry> entries)
		{
			// An empty argument array is passed, so the message may use only {0}.
			return Format(message, entries, new object[0]);
		}

		public static string Format(string message, IList<IModelEntry> entries, params object[] args)
		{
			Counter counter = new Counter(entries);
			return Format(message, counter.filesCount, counter.foldersCount, args, false);
		}

		public static string Format(string message, IList<IAttachment> attachments)
		{
			return Format(message, attachments, new object[0]);
		}

		public static string FormatKeepingPlural(string message, IList<IAttachment> attachments)
		{
			int files, folders;
			CountAttachments(attachments, out files, out folders);
			return Format(message, files, folders, new object[0], true);
		}

		public static string Format(string message, IList<IAttachment> attachments, params object[] args)
		{
			int files, folders;
			CountAttachments(attachments, out files, out folders);
			return Format(message, files, folders, args, false);
		}

		private static void CountAttachments(IList<IAttachment> attachments,
		                                    out int filesCount,
		                                    out int foldersCount)
		{
			List<IAttachment> files =
				new List<IAttachment>(attachments).FindAll(
					delegate(IAttachment attachment) { return attachment.Type == FileFolderType.File; }
					);
			// Every attachment whose type is not File counts as a folder. For example, 5
			// attachments with 3 files give 3 files and 2 folders.
			foldersCount = attachments.Count - files.Count;
			filesCount = files.Count;
		}

		private static string Format(
			string message,
			int filesCount, int foldersCount,
			object[] args,
			bool keepPlural)
		{
			// The phrase takes index 0, and the caller's arguments shift up by one. So in a
			// message like "Delete {0} from {1}?", the caller's first argument fills {1}. For
			// example, args {"Inbox"} become {phrase, "Inbox"}.
			object[] newArgs = new object[args.Length + 1];
			if (keepPlural)
				newArgs[0] = ConstructKeepPlural(filesCount, foldersCount);
			else
				newArgs[0] = Construct(filesCount, foldersCount);

			args.CopyTo(newArgs, 1);

			return string.Format(message, newArgs);
		}

		/// <summary>
		/// Each kind's name and count go to Plural.Name, and the two results are joined with " and
		/// ".
		/// </summary>
		public static string Construct(int files, int folders)
		{
			List<string> items = NORSALIO.Common.CollectionUtils.New.List(
				Plural.Name("file", files), Plural.Name("folder", folders)
				);

			return Smart.Join(items, " and ");
		}

		/// <summary>
		/// Uses "files" or "folders" whatever the count, and null for a kind with a zero count. For
		/// example, (1, 0) gives the list {"files", null} before the join.
		/// </summary>
		public static string ConstructKeepPlural(int files, int folders)
		{
			List<string> items = NORSALIO.Common.CollectionUtils.New.List(
				files > 0 ? "files" : null, 
				folders > 0 ? "folders" : null);

			return Smart.Join(items, " and ");
		}

		/// <summary>
		/// Returns "File" or "Folder" for the entry's kind, lower-cased unless capital is true. The
		/// result stays "" if the visitor calls neither handler.
		/// </summary>
		public static string Format(IModelEntry toRename, bool capital)
		{
			string name = "";
			toRename.Accept(new ModelEntryVisitor(
				file => name = capital ? "File" : "file",
				folder => name = capital ? "Folder" : "folder"));

			return name;
		}

		#region class Counter

		class Counter : IModelEntryVisitor
		{
			public int filesCount = 0;
			public int foldersCount = 0;

			/// <summary>
			/// All counting happens in the constructor, so the public fields are final as soon as
			/// construction ends.
			/// </summary>
			internal Counter(IList<IModelEntry> entries)
			{
				foreach (IModelEntry entry in entries)
				{
					entry.Accept(this);
				}
			}

			#region IModelEntryVisitor Members

			public void Visit(IFile file)
			{
				filesCount++;
			}

			public void Visit(IFolder folder)
			{
				foldersCount++;
			}

			#endregion
		}

		#endregion

	}
}
