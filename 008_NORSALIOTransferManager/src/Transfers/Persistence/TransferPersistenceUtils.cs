/*
 * Builds the paths of the saved upload and download lists. Both names are joined under
 * Platform.UserData.UserDataPath with Path.Combine, so the two files always sit in the same
 * folder.
 */
using Platform = NORSALIO.Platform;

using Config = NORSALIO.TransferManager.Config;

using System.IO;
using System.Windows.Forms;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.Common;

using NORSALIO.TransferManager.Transfers.Common;

using NORSALIO.TransferManager.Transfers.Common.Items;


namespace NORSALIO.TransferManager.Transfers.Persistence
{
	public class TransferPersistenceUtils
	{

		public static string GetUploadListFileName()
		{
			return GetPath("THRUUploads.xml");
		}

		public static string GetDownloadListFileName()
		{
			return GetPath("THRUDownloads.xml");
		}

		private static string GetPath(string fileName)
		{
			return Path.Combine(Platform.UserData.UserDataPath, fileName);
		}
	}
}
