using System.Collections;
using System.Text;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.ErrorHandling
{
	/// <summary>
	/// Appends the folders, then the files, of a message one per line, at most limit of them.
	/// </summary>
	public static class FilesFoldersListUtils
	{
		public static void AppendTransferItemFilesFoldersList(StringBuilder sb, IList folders, IList files, int limit)
		{
			AppendList(sb, folders, files, limit, false);
		}

		public static void AppendTransferItemRemoteFilesFoldersList(StringBuilder sb, IList folders, IList files, int limit)
		{
			AppendList(sb, folders, files, limit, true);
		}

		private static void AppendList(StringBuilder sb, IList folders, IList files, int limit, bool remote)
		{
			int shown = 0;
			foreach (IList list in new IList[] { folders, files })
			{
				foreach (ITransferItem item in list)
				{
					// Checked before appending, so exactly limit paths are shown. With 3 folders,
					// 10 files and limit 10, that is 3 folders, 7 files and "...and 3 more". A
					// limit of 0 shows only the "more" line.
					if (shown == limit)
					{
						sb.AppendFormat("\r\n...and {0} more", folders.Count + files.Count - limit);
						return;
					}
					// Each path starts with a line break, so the list begins below the preceding
					// text.
					sb.Append("\r\n").Append(remote ? item.RemotePath : item.LocalPath);
					shown++;
				}
			}
		}
	}
}
