/*
 * Base class describing a target path where an existing file or folder may clash. Subclasses
 * supply the name, the extension and the directory to search. DuplicateExists checks the disk
 * according to checkMode: FILES_ONLY tests for files, FOLDERS_ONLY for directories, and
 * FILES_AND_FOLDERS for either.
 */
using System.IO;

using NORSALIO.Common.Utils;

namespace NORSALIO.TransferManager.Transfers.Download
{
	public abstract class DuplicateFileRenamerInfo
	{
		public bool DuplicateExists()
		{
			bool filesExists = ( ( checkMode == DuplicatesCheckMode.FILES_AND_FOLDERS ) || 
				( checkMode == DuplicatesCheckMode.FILES_ONLY ) ) && File.Exists( Path );

			bool foldersExist = ( ( checkMode == DuplicatesCheckMode.FILES_AND_FOLDERS ) || 
				( checkMode == DuplicatesCheckMode.FOLDERS_ONLY) ) && Directory.Exists( Path );

			return filesExists ? true : foldersExist;
		}

		protected DuplicateFileRenamerInfo( string path, DuplicatesCheckMode checkMode )
		{
			// A null path is rejected here, so Path is non-null for every instance.
			NORSALIOAssert.NotNull( path, "path" );

			this.path = path;
			this.checkMode = checkMode;
		}

		public string Path
		{
			get { return path; }
		}

		public abstract string FileNameWithoutExt { get; }

		public abstract string Extension { get; }

		public abstract DirectoryInfo GetDuplicatesDirectory();

		private string path;
		private DuplicatesCheckMode checkMode;
	}
}
