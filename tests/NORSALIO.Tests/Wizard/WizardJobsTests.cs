/*
 * Installs and uninstalls the database with the wizard on a machine laid out under a temp folder,
 * then inspects the files it leaves. The constructor sets up folders, registry keys and
 * environment variables, and Dispose undoes each of them, since the registry and the process
 * environment outlive a test. The GUI test runs the wizard's form in this process and clicks
 * through it. The silent tests start the built program under mono as a child process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LotusInstallWizard.NORSALIO.Utils;
using Microsoft.Win32;
using NORSALIO.Controller;
using NORSALIO.Utils;
using Xunit;

namespace NORSALIO.Tests.Wizard
{
    /// <summary>
    /// Each test runs the wizard as Program.Main does, on a machine laid out in a temp folder: a
    /// Notes client (notes.ini naming the data folder, a "notes" program logging what it opens),
    /// the THRU client folder with the template, the registry values the wizard reads, and the
    /// user's and the common folders.
    /// </summary>
    public class WizardJobsTests : IDisposable
    {
        private const string DB_LINK = "Thru Desktop Plug-In for Lotus Notes.lnk";
        private const string TM_LINK = "Thru Explorer.lnk";
        /// <summary>
        /// Each of these is saved by the constructor and restored by Dispose, whether or not the
        /// constructor sets it.
        /// </summary>
        private static readonly string[] FOLDER_VARIABLES = { "PUBLIC", "ALLUSERSPROFILE", "XDG_DESKTOP_DIR", "XDG_CONFIG_HOME", "path" };

        private readonly string root = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Prior values in FOLDER_VARIABLES order; an unset variable is saved as null, and
        /// restoring null removes it again.
        /// </summary>
        private readonly string[] savedVariables;
        private readonly string dataFolder;

        public WizardJobsTests()
        {
            savedVariables = FOLDER_VARIABLES.Select(Environment.GetEnvironmentVariable).ToArray();
            // Redirects the common and user folders into root, so the shortcuts the tests look for
            // land in the temp tree.
            Environment.SetEnvironmentVariable("PUBLIC", Path.Combine(root, "Public"));
            Environment.SetEnvironmentVariable("ALLUSERSPROFILE", Path.Combine(root, "ProgramData"));
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.Combine(root, "home/Desktop"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "home/.config"));

            string notes = Path.Combine(root, "Notes");
            string thru = Path.Combine(root, "THRU");
            dataFolder = Path.Combine(notes, "Data");
            Directory.CreateDirectory(dataFolder);
            Directory.CreateDirectory(thru);
            // The ini names the data folder, which is where the database is expected to be
            // deployed (see Database).
            File.WriteAllText(Path.Combine(notes, "notes.ini"), "[Notes]\nDirectory=" + dataFolder + "\n");
            // A shell script named notes that appends its arguments to opened.log, so a test can
            // see what it was asked to open.
            File.WriteAllText(Path.Combine(notes, "notes"), "#!/bin/sh\necho \"$@\" >> \"" + dataFolder + "/opened.log\"\n");
            // WaitForExit makes sure the script is executable before any test can start it.
            Process.Start("chmod", "+x \"" + Path.Combine(notes, "notes") + "\"").WaitForExit();
            // The deployed database is compared with this text, and one test deletes the file to
            // make the install fail.
            File.WriteAllText(Path.Combine(thru, "thru.ntf"), "template");
            File.WriteAllText(Path.Combine(thru, "thru.ico"), "");

            // CreateSubKey opens the key or creates it; Path and Name together lead to the notes
            // script written above.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Lotus\Notes"))
            {
                key.SetValue("Path", notes);
                key.SetValue("Name", "notes");
                key.SetValue("MultiUser", 0);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\THRU\Client"))
            {
                key.SetValue("InstallationPath", thru);
            }
        }

        public void Dispose()
        {
            // With throwOnMissingSubKey false, a key already gone does not make Dispose throw; the
            // parent keys are left in place.
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Lotus\Notes", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\THRU\Client", false);
            for (int i = 0; i < FOLDER_VARIABLES.Length; i++)
            {
                Environment.SetEnvironmentVariable(FOLDER_VARIABLES[i], savedVariables[i]);
            }
            Directory.Delete(root, true);
        }

        private string Database
        {
            get { return Path.Combine(dataFolder, "thru.nsf"); }
        }

        /// <summary>
        /// Application.Run blocks until the form closes, so Status is read only after the wizard
        /// has finished or been closed.
        /// </summary>
        private static DBUtils.InstallStatus Run(WizardController wizard)
        {
            Application.Run(wizard.WizardForm);
            return wizard.Status;
        }

        /// <summary>
        /// The program itself, in a process of its own as the installer starts it (the shortcut
        /// table is filled once per process); its exit code is the status.
        /// </summary>
        private static DBUtils.InstallStatus RunSilent(params string[] args)
        {
            string wizard = Server.LocalServer.BuiltProgram("004_NORSALIO", "LotusInstallWizard.exe");
            // Only the program path is quoted; the switches are joined with spaces, so none may
            // contain a space.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + wizard + "\" " + string.Join(" ", args));
            // Without the shell the child inherits this process's environment, including the
            // redirected folder variables.
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
                // The exit code is cast straight to the status enum; a code outside it would still
                // cast and then fail the assert.
                return (DBUtils.InstallStatus)process.ExitCode;
            }
        }

        [Fact]
        public void GuiInstallDeploysDatabaseCreatesChosenShortcutsAndOpensDatabase()
        {
            WizardController wizard = new WizardController(new CmdParamsParser(new string[0]).Parse());
            Form form = wizard.WizardForm;
            System.Drawing.Image picture = null;
            Exception failure = null;
            // Shown fires inside Run's message loop once the form is on screen, so the clicks
            // happen while Run is still blocking.
            form.Shown += delegate
            {
                // A failure here would stop in the message loop's error dialog: keep it for the assert.
                try
                {
                    // The first page's picture is kept before Next moves on; the controls are then
                    // found by name in the whole control tree, and a missing one throws at its
                    // index.
                    picture = FindPicture(form).Image;
                    ((Button)form.Controls.Find("nextButton", true)[0]).PerformClick();
                    ((CheckBox)form.Controls.Find("dbDesktopShortcut", true)[0]).Checked = true;
                    ((CheckBox)form.Controls.Find("dbQLaunchShortcut", true)[0]).Checked = true;
                    ((CheckBox)form.Controls.Find("openDB", true)[0]).Checked = true;
                    ((Button)form.Controls.Find("finishButton", true)[0]).PerformClick();
                }
                catch (Exception e)
                {
                    failure = e;
                    // Closing the form ends Run, so the test reaches the asserts instead of
                    // hanging.
                    form.Close();
                }
            };

            DBUtils.InstallStatus status = Run(wizard);
            Assert.Null(failure);
            Assert.NotNull(picture);
            Assert.Equal(DBUtils.InstallStatus.OK, status);
            Assert.Equal("template", File.ReadAllText(Database));
            Assert.True(File.Exists(Path.Combine(PathHelper.PathToDesktop(true), DB_LINK)));
            Assert.True(File.Exists(Path.Combine(PathHelper.PathToQuickLaunch(), DB_LINK)));
            Assert.True(File.Exists(Path.Combine(PathHelper.PathToStartMenu(true), DB_LINK)));
            Assert.False(File.Exists(Path.Combine(PathHelper.PathToDesktop(true), TM_LINK)));
            string log = Path.Combine(dataFolder, "opened.log");
            // The script writes its log from its own process, which may finish after Run returns,
            // so this polls up to 50 times 100 ms, about 5 s.
            for (int i = 0; i < 50 && !File.Exists(log); i++) Thread.Sleep(100);
            // Trim drops the newline echo adds; the expected text is the database's file name
            // alone.
            Assert.Equal("thru.nsf", File.ReadAllText(log).Trim());
        }

        /// <summary>
        /// Depth-first search that tests each child, then its subtree, before the next sibling, and
        /// gives null when the tree holds no PictureBox.
        /// </summary>
        private static PictureBox FindPicture(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                PictureBox found = c as PictureBox ?? FindPicture(c);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void SilentInstallWithSwitches()
        {
            Assert.Equal(DBUtils.InstallStatus.OK, RunSilent("/GuiMode=false", "/TMDesktopShortcut", "/DbDesktopShortcut"));
            Assert.True(File.Exists(Database));
            Assert.True(File.Exists(Path.Combine(PathHelper.PathToDesktop(true), TM_LINK)));
            Assert.True(File.Exists(Path.Combine(PathHelper.PathToDesktop(true), DB_LINK)));
            Assert.False(File.Exists(Path.Combine(PathHelper.PathToQuickLaunch(), DB_LINK)));
        }

        [Fact]
        public void UninstallRemovesAllShortcuts()
        {
            RunSilent("/GuiMode=false", "/TMDesktopShortcut", "/DbDesktopShortcut", "/DbQLaunchShortcut");
            Assert.True(File.Exists(Path.Combine(PathHelper.PathToStartMenu(true), DB_LINK)));

            Assert.Equal(DBUtils.InstallStatus.OK, RunSilent("/Uninstall"));
            Assert.False(File.Exists(Path.Combine(PathHelper.PathToDesktop(true), TM_LINK)));
            Assert.False(File.Exists(Path.Combine(PathHelper.PathToDesktop(true), DB_LINK)));
            Assert.False(File.Exists(Path.Combine(PathHelper.PathToQuickLaunch(), DB_LINK)));
            Assert.False(File.Exists(Path.Combine(PathHelper.PathToStartMenu(true), DB_LINK)));
        }

        [Fact]
        public void InstallWithoutTemplateFailsAndMakesNoShortcut()
        {
            // Without the template the run reports FAILED, and the requested explorer shortcut is
            // not made.
            File.Delete(Path.Combine(root, "THRU/thru.ntf"));
            Assert.Equal(DBUtils.InstallStatus.FAILED, RunSilent("/GuiMode=false", "/TMDesktopShortcut"));
            Assert.False(File.Exists(Path.Combine(PathHelper.PathToDesktop(true), TM_LINK)));
        }

        [Fact]
        public void InstallOverDatabaseInUseEndsLocked()
        {
            // Known content, so the final assert can tell the database was left as it was.
            File.WriteAllText(Database, "open in Notes");
            // The Notes client holds a lock on a database it has open.
            ProcessStartInfo holder = new ProcessStartInfo("sh", "-c 'exec 9<>\"$0\"; flock 9 && echo locked && read x' \"" + Database + "\"");
            holder.UseShellExecute = false;
            holder.RedirectStandardInput = true;
            holder.RedirectStandardOutput = true;
            using (Process notes = Process.Start(holder))
            {
                // Waits for the script to report that it holds the lock, so the wizard runs only
                // while the database is locked.
                Assert.Equal("locked", notes.StandardOutput.ReadLine());
                Assert.Equal(DBUtils.InstallStatus.DBLOCK, RunSilent("/GuiMode=false"));
                // Closing stdin ends read x, so the shell exits and its lock goes with it.
                notes.StandardInput.Close();
                notes.WaitForExit();
            }
            Assert.Equal("open in Notes", File.ReadAllText(Database));
        }
    }
}
