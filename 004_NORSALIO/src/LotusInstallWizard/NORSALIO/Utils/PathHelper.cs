using System;
using System.IO;
using System.Text;
using NORSALIO.Common;
using NORSALIO.Platform;

namespace LotusInstallWizard.NORSALIO.Utils
{
    /// <summary>
    /// Builds the folders and program paths used for shortcuts.
    /// </summary>
    public static class PathHelper
    {
        private const string TM_PROGRAM_NAME = "TransferManager.exe";

        /// <summary>
        /// Returns path to Transfer Manager
        /// </summary>
        public static string PathToTransferManager()
        {
            return Path.Combine(PathUtil.InstallationPath(), TM_PROGRAM_NAME);
        }

        /// <summary>
        /// Returns path to Lotus Notes program
        /// </summary>
        public static string PathToLotusNotesExe()
        {
            return PathUtil.GetAddinHostExePath("Notes.Link");
        }

        /// <summary>
        /// Returns path to users or common desktop
        /// </summary>
        public static string PathToDesktop(bool commonPath)
        {
            // true gives the all-users desktop through the shell, false gives the current user's
            // desktop.
            return commonPath
                ? GetSpecialFolderPath(ShellDll.SpecialFolderType.CSIDL_COMMON_DESKTOPDIRECTORY)
                : Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        }

        /// <summary>
        /// Returns where quick lanch directory is
        /// </summary>
        public static string PathToQuickLaunch()
        {
            // The quick launch folder is always per user, under roaming application data.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Microsoft\Internet Explorer\Quick Launch");
        }

        /// <summary>
        /// Returns the program files path for a thru folder inside a users or common Programs folder.
        /// </summary>
        public static string PathToStartMenu(bool commonPath)
        {
            // Shortcuts go into a THRU subfolder, which uninstall removes again once empty.
            string programsFolderPath = commonPath
                ? GetSpecialFolderPath(ShellDll.SpecialFolderType.CSIDL_COMMON_PROGRAMS)
                : Environment.GetFolderPath(Environment.SpecialFolder.Programs);

            return Path.Combine(programsFolderPath, "THRU");
        }

        /// <summary>
        /// Returns special folder location
        /// </summary>
        private static string GetSpecialFolderPath(ShellDll.SpecialFolderType type)
        {
            // 260 matches the usual maximum path length; the shell call's return code is not
            // checked, so a failure yields whatever the buffer holds.
            StringBuilder folderPath = new StringBuilder(260);
            ShellDll.SHGetFolderPath(IntPtr.Zero, (int)type, IntPtr.Zero, 0, folderPath);
            return folderPath.ToString();
        }
    }
}
