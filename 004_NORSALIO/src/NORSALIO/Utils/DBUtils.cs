/*
 * Installs the Notes database through three LotusHelper.dll calls and starts Notes on it.
 * DeployDatabase removes any copy that is already installed, then installs from thru.ntf in the
 * installation directory. It turns the native int results into InstallStatus and throws
 * DBInstallException for the cases that stop the install.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using NORSALIO.Common;
using NORSALIO.Controller;

namespace NORSALIO.Utils
{
    public static class DBUtils
    {
        /// <summary>
        /// Native results map by position: 0 is OK, 1 is FAILED and 2 is DBLOCK.
        /// </summary>
        public enum InstallStatus
        {
            OK,
            FAILED,
            DBLOCK,
        }

        [DllImport("LotusHelper.dll")]
        private static extern int InstallDB(string templatePath, StringBuilder errorMsg, int msgMaxLen);

        [DllImport("LotusHelper.dll")]
        private static extern bool IsDBInstalled();

        [DllImport("LotusHelper.dll")]
        private static extern int UninstallDB(StringBuilder errorMsg, int msgMaxLen);

        private static InstallStatus status;

        public static InstallStatus DeployDatabase()
        {
            StringBuilder errorMsg = new StringBuilder(1024);
            // PATH is extended before the first native call, since P/Invoke loads LotusHelper.dll
            // lazily on that call; each DeployDatabase call appends the directory again.
            StringBuilder path = new StringBuilder(Environment.GetEnvironmentVariable("path"));
            path.Append(";").Append(PathUtil.LotusInstallDir());
            Environment.SetEnvironmentVariable("path", path.ToString());

            if (IsDBInstalled())
            {
                // Only DBLOCK aborts here; a FAILED uninstall still goes on to InstallDB.
                status = (InstallStatus)UninstallDB(errorMsg, errorMsg.Capacity);
                if (status == InstallStatus.DBLOCK)
                {
                    throw new DBInstallException(errorMsg.ToString(), InstallStatus.DBLOCK);
                }
            }

            status = (InstallStatus)InstallDB(TemplateDB(), errorMsg, errorMsg.Capacity);
            // Only FAILED throws; a DBLOCK from InstallDB is returned, and the controller treats
            // it as not deployed.
            if (status == InstallStatus.FAILED)
            {
                throw new DBInstallException(errorMsg.ToString(), InstallStatus.FAILED);
            }
            return status;
        }

        public static void OpenDB(WizardData data)
        {
            // Runs only when the user chose to open the database; Notes is started with thru.nsf
            // as its argument.
            if (data.DbOpen)
                Process.Start(PathUtil.GetAddinHostExePath("Notes.Link"), "thru.nsf");
        }

        private static string TemplateDB()
        {
            return Path.Combine(PathUtil.InstallationPath(), "thru.ntf");
        }
    }

    class DBInstallException : Exception
    {
        private DBUtils.InstallStatus status;

        public DBInstallException(string msg, DBUtils.InstallStatus status)
            : base(msg)
        {
            this.status = status;
        }

        public DBUtils.InstallStatus Status
        {
            get { return status; }
        }
    }
}
