/*
 * Carries the startup flags: which window opens, whether it starts in the tray and whether a
 * tray-minimised window is forced open. The flags are parsed from command-line switches or set
 * directly.
 */
using System;

namespace NORSALIO.TransferManager
{
    [Serializable]
    public class TmStartupParams
    {
        public bool TmRequested = false;
        public bool RunInTray = false;
        public bool ForceRestoreFromTray = false;

        public TmStartupParams()
        {}

        public TmStartupParams(bool tmRequested, bool runInTray)
        {
            TmRequested = tmRequested;
            RunInTray = runInTray;
        }

        public TmStartupParams(string[] commandLineArgs)
        {
            foreach (string arg in commandLineArgs)
            {
                // Switches match regardless of case and unknown arguments are ignored; for
                // example, "/tm" and "/Force" set TmRequested and ForceRestoreFromTray only.
                if (arg.ToUpper() == "/TM") TmRequested = true;
                else if (arg.ToUpper() == "/TRAY") RunInTray = true;
                else if (arg.ToUpper() == "/FORCE") ForceRestoreFromTray = true;
            }
        }
    }
}
