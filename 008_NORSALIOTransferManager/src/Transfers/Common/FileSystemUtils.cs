using System.IO;

namespace NORSALIO.TransferManager.Transfers.Common
{
	/// <summary>
	/// Checks on the local destination of a download.
	/// </summary>
	public class FileSystemUtils : IFileSystemUtils
	{
		/// <summary>
		/// Creates and removes a file in the folder; fails with the file system's own exception
		/// when the folder does not take new files.
		/// </summary>
		public void CheckCanCreateFiles(string path)
		{
			string probe = Path.Combine(path, Path.GetRandomFileName());
			using (File.Create(probe))
			{
			}
			File.Delete(probe);
		}

		public long GetAvailableSpace(string path)
		{
			return new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path))).AvailableFreeSpace;
		}
	}
}
