using System;
using System.Collections.Generic;
using NORSALIO.Controller;

namespace NORSALIO.Utils
{
    /// <summary>
    /// Reads the wizard's command line into WizardData. Each switch is named after the WizardData
    /// property it sets: "/Name" sets it, "/Name=false" clears it; '-' may stand for '/' and names
    /// ignore case. Properties without a switch keep WizardData's defaults.
    /// </summary>
    public class CmdParamsParser
    {
        private static readonly IDictionary<string, Action<WizardData, bool>> switches =
            new Dictionary<string, Action<WizardData, bool>>(StringComparer.OrdinalIgnoreCase)
            {
                { "GuiMode", (data, value) => data.GuiMode = value },
                { "InstallNotesClient", (data, value) => data.InstallNotesClient = value },
                { "Uninstall", (data, value) => data.Uninstall = value },
                { "TMDesktopShortcut", (data, value) => data.TMDesktopShortcut = value },
                { "DbDesktopShortcut", (data, value) => data.DbDesktopShortcut = value },
                { "DbQLaunchShortcut", (data, value) => data.DbQLaunchShortcut = value },
                { "DbOpen", (data, value) => data.DbOpen = value },
            };

        private string[] args;

        public CmdParamsParser(string[] args)
        {
            this.args = args;
        }

        /// <summary>
        /// Throws ArgumentException for an unknown switch or a value other than true or false.
        /// </summary>
        public WizardData Parse()
        {
            WizardData data = new WizardData();
            foreach (string arg in args)
            {
                string[] parts = arg.Length > 1 ? arg.Substring(1).Split(new char[] { '=' }, 2) : new string[] { arg };
                Action<WizardData, bool> set;
                bool value = true;
                if (arg.Length < 2 || (arg[0] != '/' && arg[0] != '-') || !switches.TryGetValue(parts[0], out set)
                    || (parts.Length == 2 && !bool.TryParse(parts[1], out value)))
                {
                    throw new ArgumentException("Unknown command line parameter: " + arg);
                }
                set(data, value);
            }
            return data;
        }
    }
}
