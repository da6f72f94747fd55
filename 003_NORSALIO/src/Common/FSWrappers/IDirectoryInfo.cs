/*
 * Abstracts a directory as a name plus lists of subdirectories and files, so a tree can be walked
 * recursively through IDirectoryInfo alone.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;
using NORSALIO.Common.Utils;

namespace NORSALIO.Common.FSWrappers
{
	public interface IDirectoryInfo
	{
		string Name { get; }
		IList<IDirectoryInfo> GetDirectories();
		IList<IFileInfo> GetFiles();
	}
}
