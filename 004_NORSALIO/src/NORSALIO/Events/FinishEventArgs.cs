/*
 * Carries the wizard's three final choices (database desktop shortcut, Quick Launch shortcut, open
 * the database) to WizardController.FinishInstallation, which copies them into WizardData; the
 * values cannot change after construction.
 */
using System;

namespace NORSALIO.Events
{
    public class FinishEventArgs : EventArgs
    {
        private bool dbDesktopShortcut;
        private bool dbQLaunchShortcut;
        private bool openDB;

        public FinishEventArgs(bool dbDesktopShortcut, bool dbQLaunchShortcut, bool openDB)
        {
            this.dbDesktopShortcut = dbDesktopShortcut;
            this.dbQLaunchShortcut = dbQLaunchShortcut;
            this.openDB = openDB;
        }

        public bool OpenDB
        {
            get { return openDB; }
        }
        public bool DbDesktopShortcut
        {
            get { return dbDesktopShortcut; }
        }

        public bool DbQLaunchShortcut
        {
            get { return dbQLaunchShortcut; }
        }
    }
}
