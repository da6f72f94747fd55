/*
 * Renamer info for a file path. The constructor fills in the base name and extension only when
 * DuplicateExists reports a clash. Otherwise info stays null, and GetDuplicatesDirectory has no
 * FileInfo to read from.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace NORSALIO.TransferManager.Transfers.Download
{
	public class FileRenamerInfo : RenamerInfo
	{
		private FileInfo info;

		public FileRenamerInfo(string fileName)
            : this(fileName, DuplicatesCheckMode.FILES_AND_FOLDERS)
		{}

        protected FileRenamerInfo(string fileName, DuplicatesCheckMode checkMode)
		{
			Debug.Assert(fileName != null);

		    CheckMode = checkMode;
			this.Name = fileName;
			if (DuplicateExists())
			{
				this.info = new FileInfo(fileName);
				// Example: for report.final.pdf, Extension is .pdf and LastIndexOf cuts only that
				// suffix, which leaves report.final. A name with no extension is kept whole.
				FileNameWithoutExt = info.Extension != "" ? info.Name.Substring(0, info.Name.LastIndexOf(info.Extension)) : info.Name;
				this.Extension = info.Extension;
			}
		}

		public override DirectoryInfo GetDuplicatesDirectory()
		{
			return info.Directory;
		}
    }
}
