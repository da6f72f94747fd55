/*
 * Parses the command-line arguments into WizardData, runs the controller's wizard or hidden form
 * until it exits, and returns the controller's InstallStatus as the exit code: 0 OK, 1 FAILED, 2
 * DBLOCK.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Controller;
using NORSALIO.GUI;
using NORSALIO.Utils;

namespace NORSALIO.LotusInstallWizard
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CmdParamsParser parser = new CmdParamsParser(args);
            WizardController wizard = new WizardController(parser.Parse());
            Application.Run(wizard.WizardForm);
            return (int)wizard.Status;
        }
    }
}
