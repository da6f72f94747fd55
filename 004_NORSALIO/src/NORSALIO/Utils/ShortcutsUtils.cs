/*
 * Creates and removes Windows shortcuts for the product through the WSH COM shell. The constructor
 * builds one ShortcutOptions entry per ShortcutType in a static map. Desktop and start-menu
 * entries use common or per-user folders depending on the Lotus installation type. CreateShortcuts
 * writes only the types flagged in WizardData. RemoveAllShortcuts deletes every known name from
 * both common and per-user locations, whatever the installation type, then drops the per-user THRU
 * start-menu folder if it is empty. File system and save errors are swallowed.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using NORSALIO.Common;
using NORSALIO.Controller;
using IWshRuntimeLibrary;
using LotusInstallWizard.NORSALIO.Utils;
using File = System.IO.File;

namespace NORSALIO.Utils
{
    public class ShortcutsUtils
    {
        /// <summary>
        /// Static fields are shared by all instances, so the map holds whatever the one constructor
        /// run put in it.
        /// </summary>
        private static WshShellClass wshShell = new WshShellClass();
        private static readonly IDictionary<ShortcutType, ShortcutOptions> shortcutsTypesMap = new Dictionary<ShortcutType, ShortcutOptions>();

        private const string TM_SHORTCUT_NAME = "Thru Explorer.lnk";
        private const string DB_SHORTCUT_NAME = "Thru Desktop Plug-In for Lotus Notes.lnk";
        private const string DB_ICON_NAME = "thru.ico";


        /// <summary>
        /// Everything needed to write one .lnk file: target, arguments, icon, working directory and
        /// the folder and name where it is saved.
        /// </summary>
        private class ShortcutOptions
        {
            private string shortcutDir;
            private string programPath;
            private string iconPath;
            private string workingDir;
            private string arguments;
            private string shortcutName;

            public string ShortcutName
            {
                get { return shortcutName;}
            }

            public string ShortcutDir
            {
                get { return shortcutDir; }
            }

            public string ProgramPath
            {
                get { return programPath; }
            }

            public string IconPath
            {
                get { return iconPath; }
            }

            public string WorkingDir
            {
                get { return workingDir; }
            }

            public string Arguments
            {
                get { return arguments; }
            }

            /// <summary>
            /// Example: the common desktop folder combined with "Thru Explorer.lnk" gives the full
            /// shortcut file path.
            /// </summary>
            public string ShortcutPath
            {
                get
                {
                    return Path.Combine(ShortcutDir, ShortcutName);
                }
            }

            public ShortcutOptions(string programPath, string shortcutDir, string shortcutName,
                string workingDir, string iconPath, string arguments)
            {
                this.programPath = programPath;
                this.shortcutDir = shortcutDir;
                this.workingDir = workingDir;
                this.iconPath = iconPath;
                this.arguments = arguments;
                this.shortcutName = shortcutName;
            }
        }

        /// <summary>
        /// Initializes shortcuts path map
        /// </summary>
        public ShortcutsUtils(LotusInstallationType installationType)
        {
            // The Transfer Manager shortcut always goes to the common desktop, takes its icon from
            // the executable itself and has no arguments.
            ShortcutOptions tmDesktopShortcut = new ShortcutOptions(PathHelper.PathToTransferManager(), PathHelper.PathToDesktop(true),
                TM_SHORTCUT_NAME, PathUtil.InstallationPath(), PathHelper.PathToTransferManager(), "");

            // Single-user client installs get the common (all users) desktop and start-menu
            // shortcuts; multi-user or missing installs get per-user ones.
            bool singleUser = (installationType == LotusInstallationType.SINGLE_USER);

            ShortcutOptions dbDesktopShortcut = SetupDBShortcut(PathHelper.PathToDesktop(singleUser));
            ShortcutOptions dbQuickLaunchShortcut = SetupDBShortcut(PathHelper.PathToQuickLaunch());
            ShortcutOptions dbStartMenuShortcut = SetupDBShortcut(PathHelper.PathToStartMenu(singleUser));


            // Dictionary.Add throws for a key already present, and the map is static, so a second
            // ShortcutsUtils in the same process throws ArgumentException here.
            shortcutsTypesMap.Add(ShortcutType.TM_DESKTOP, tmDesktopShortcut);
            shortcutsTypesMap.Add(ShortcutType.DB_DESKTOP, dbDesktopShortcut);
            shortcutsTypesMap.Add(ShortcutType.DB_QUICK_LAUNCH, dbQuickLaunchShortcut);
            shortcutsTypesMap.Add(ShortcutType.DB_START_MENU, dbStartMenuShortcut);
        }


        /// <summary>
        /// Creates shortcut (to chosen directories)
        /// </summary>
        /// <param name="data">Application state</param>
        public void CreateShortcuts(WizardData data)
        {
            // Each flag is checked on its own, so any combination of the four shortcuts can be
            // written, including none.
            if (data.TMDesktopShortcut) { CreateShortcut(ShortcutType.TM_DESKTOP); }
            if (data.DbDesktopShortcut) { CreateShortcut(ShortcutType.DB_DESKTOP); }
            if (data.DbQLaunchShortcut) { CreateShortcut(ShortcutType.DB_QUICK_LAUNCH); }
            if (data.DbStartMenuShortcut) { CreateShortcut(ShortcutType.DB_START_MENU); } 
        }

        /// <summary>
        /// Wipes out all the shortcuts (during uninstallation, for instance)
        /// </summary>
        public void RemoveAllShortcuts()
        {
            // Both common and per-user copies are deleted because the folder chosen at install
            // depended on the installation type; missing files are skipped.
            SafeDelete(Path.Combine(PathHelper.PathToDesktop(true), TM_SHORTCUT_NAME));
            SafeDelete(Path.Combine(PathHelper.PathToDesktop(false), TM_SHORTCUT_NAME));
            SafeDelete(Path.Combine(PathHelper.PathToDesktop(true), DB_SHORTCUT_NAME));
            SafeDelete(Path.Combine(PathHelper.PathToDesktop(false), DB_SHORTCUT_NAME));
            SafeDelete(Path.Combine(PathHelper.PathToQuickLaunch(), DB_SHORTCUT_NAME));
            SafeDelete(Path.Combine(PathHelper.PathToStartMenu(true), DB_SHORTCUT_NAME));
            SafeDelete(Path.Combine(PathHelper.PathToStartMenu(false), DB_SHORTCUT_NAME));
            
            // Runs after the deletes so that the folder can be empty by now; the common THRU
            // folder is left in place, and a folder holding other entries is kept.
            RemoveDirectoryIfExistAndEmpty(PathHelper.PathToStartMenu(false));
        }


        #region MISCELANEOUS UTILITY METHODS

        // Do not throw any exceptions here - always ignore
        private static void IgnoreAllExceptions(NORSALIO.Common.Utils.NoArgsAction action)
        {
            // Checked only in debug builds; in release builds a null action throws inside the try
            // and is swallowed.
            Debug.Assert(action != null);
            try
            {
                action();
            }
            catch
            {
                //ignore all exceptions 
            }
        }

        private static void SafeDelete(string path)
        {
            IgnoreAllExceptions(() =>
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            });
        }
  
        private static void CreateShortcut(ShortcutType type)
        {
            // All four types are added in the constructor, so the lookup finds every value
            // CreateShortcuts passes.
            ShortcutOptions options = shortcutsTypesMap[type];

            // A failure to create the folder is ignored, so Save below then fails and is ignored
            // too, leaving no shortcut and no error.
            CreateDirectoryIfNotExists(options.ShortcutDir);

            // CreateShortcut only builds the shortcut object in memory; nothing is written until
            // Save.
            IWshShortcut myShortcut = (IWshShortcut)wshShell.CreateShortcut(options.ShortcutPath);
            myShortcut.Arguments = options.Arguments;
            myShortcut.IconLocation = options.IconPath;
            myShortcut.WorkingDirectory = options.WorkingDir;
            myShortcut.TargetPath = options.ProgramPath;

            IgnoreAllExceptions(() =>
            {
                myShortcut.Save();
            });
        }

        private static void CreateDirectoryIfNotExists(string dir)
        {
            IgnoreAllExceptions(() =>
            {
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
            });
        }

        private static void RemoveDirectoryIfExistAndEmpty(string dir)
        {
            IgnoreAllExceptions(() =>
            {
                // GetFileSystemEntries counts both files and subfolders, so only a fully empty
                // folder is deleted; Directory.Delete is not recursive.
                if (Directory.Exists(dir) && Directory.GetFileSystemEntries(dir).Length == 0)
                {
                    Directory.Delete(dir);
                }
            });
        }

        private static ShortcutOptions SetupDBShortcut(string shortcutDir)
        {
            // All three database shortcuts start Notes with thru.nsf as the argument, run in the
            // installation directory and use thru.ico from there.
            return new ShortcutOptions(PathHelper.PathToLotusNotesExe(), shortcutDir,
              DB_SHORTCUT_NAME, PathUtil.InstallationPath(), Path.Combine(PathUtil.InstallationPath(), DB_ICON_NAME),
              "thru.nsf");
        }
        #endregion MISCELANEOUS UTILITY METHODS
    }
}
