/*
 * Runs one install or uninstall from the parsed WizardData. In GUI mode the user's choices arrive
 * through the wizard's Finish event. In silent mode a hidden form's Load handler does the whole
 * job and then exits. Both paths reach Finish, which either removes shortcuts or deploys the
 * database, then creates shortcuts and opens it. The outcome is kept in the static installStatus,
 * which Program reads after Application.Run returns.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Events;
using NORSALIO.GUI;
using NORSALIO.Utils;
using Microsoft.Win32;
using System.ComponentModel;
namespace NORSALIO.Controller
{
    public class WizardController
    {
        private Form form;
        private WizardData data;
        /// <summary>
        /// Static so that the static DeployDatabase can set it; the constructor resets it to OK, so
        /// a run that never deploys reports OK.
        /// </summary>
        private static DBUtils.InstallStatus installStatus;

        /// <summary>
        /// Field initializers run before the constructor body, so the registry is read and the
        /// shortcut map is built as soon as a controller exists; that is also why
        /// GetLotusInstallationType must be static.
        /// </summary>
        private ShortcutsUtils shotcutUtils = new ShortcutsUtils(GetLotusInstallationType());

        public WizardController(WizardData data)
        {
            this.data = data;
            InitForm(data.GuiMode);
            installStatus = DBUtils.InstallStatus.OK;
        }

        private class HiddenForm : Form
        {
            public HiddenForm()
            {
                Width = 1;
                Height = 1;
                ShowInTaskbar = false;
                FormBorderStyle = FormBorderStyle.None;
            }

            /// <summary>
            /// Hides the 1x1 borderless form whenever its visibility changes; base is not called,
            /// so VisibleChanged handlers never run.
            /// </summary>
            protected override void OnVisibleChanged(EventArgs e)
            {
                Visible = false;
            }
        }

        private void InitForm(bool guiMode)
        {
            if (guiMode)
            {
                WizardForm wiz = new WizardForm();
                wiz.Finish += FinishInstallation;
                wiz.StartPosition = FormStartPosition.CenterScreen;
                form = wiz;
            }
            else
            {
                form = new HiddenForm();
                // Silent mode reports errors to WriteToEventLog instead of a dialog, and
                // Application.Exit ends the Application.Run call in Program once the work is done.
                form.Load += delegate(object sender, EventArgs e)
                                 {
                                     Finish(WriteToEventLog);
                                     Application.Exit();
                                 };
            }
        }

        /// <summary>
        /// Copies the wizard's checkbox choices into data before Finish reads them.
        /// </summary>
        private void FinishInstallation(object sender, FinishEventArgs e)
        {
            data.DbDesktopShortcut = e.DbDesktopShortcut;
                data.DbQLaunchShortcut = e.DbQLaunchShortcut;
                data.DbOpen = e.OpenDB;
                Finish(ShowError);
        }

        public Form WizardForm
        {
            get { return form; }
        }

        public DBUtils.InstallStatus Status
        {
            get { return installStatus; }
        }

        private void Finish(Action<DBInstallException> errorHandler)
        {
            if (!data.Uninstall)
                Install(errorHandler);
            else
                Uninstall();
        }

        private void Uninstall()
        {
            shotcutUtils.RemoveAllShortcuts();
        }

        private void Install(Action<DBInstallException> errorHandler)
        {
            if (data.InstallNotesClient)
            {
                // Shortcuts and opening the database follow only a successful deploy; without the
                // Notes client option no database work happens at all.
                bool isDatabaseDeployed = DeployDatabase(errorHandler);

                if (isDatabaseDeployed)
                {
                    CreateShortcuts();
                    OpenDB();
                }

            }
            else
            {
                CreateShortcuts();
            }
        }

        /// <summary>
        /// Returns true only for OK; a DBLOCK returned without an exception gives false without
        /// calling errorHandler, and that status becomes the exit code.
        /// </summary>
        private static bool DeployDatabase(Action<DBInstallException> errorHandler)
        {
            try
            {
                installStatus = DBUtils.DeployDatabase();
                return installStatus == DBUtils.InstallStatus.OK;
            }
            catch (DBInstallException ex)
            {
                installStatus = ex.Status;
                errorHandler(ex);
                return false;
            }
        }

        private void CreateShortcuts()
        {
            shotcutUtils.CreateShortcuts(data);
        }

        private void OpenDB()
        {
            try
            {
                DBUtils.OpenDB(data);
            }
            catch (Win32Exception)
            {
                // THRU database was not opened after setup
                // We are not shure why this happens
                // Definitely there is no critical error here, so we are just silently ignore this error.
            } 
        }

        private static void ShowError(DBInstallException ex)
        {
            Show.Error("Could not install THRU Lotus Notes database.\n" +
                "Please contact your administrator.\n", ex);
            // Leaving here ends the message loop, so Program returns the failed status.
            Application.Exit();
        }

        private static void WriteToEventLog(DBInstallException e)
        {
        }

        /// <summary>
        /// Example: a MultiUser value of 1 gives MULTI_USER, and a non-numeric value fails
        /// TryParse, leaving 0, which gives SINGLE_USER.
        /// </summary>
        private static LotusInstallationType GetLotusInstallationType()
        {
            RegistryKey lotusNotesKey = Registry.LocalMachine.OpenSubKey("Software\\Lotus\\Notes", false);
            if (lotusNotesKey == null)
            {
                return LotusInstallationType.NOT_INSTALLED;    
            }
            // The MultiUser value is read as an int; 0 or a missing value means single user.
            int multiUser;
            int.TryParse(Convert.ToString(lotusNotesKey.GetValue("MultiUser")), out multiUser);
            return (multiUser == 0)
                       ? LotusInstallationType.SINGLE_USER
                       : LotusInstallationType.MULTI_USER;
        }
    }
}
