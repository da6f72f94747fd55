/*
 * Starts the Transfer Manager by updating the config, configuring logging and parsing the
 * arguments, then running either as the first copy or as a later one. The file lock in
 * SingleProgramInstance decides which. The first copy kills older managers, initialises, shows its
 * form and blocks in the message loop. A later copy asks the running copy over remoting to show a
 * form with its arguments, then returns. An exception from StartTM is logged and shown to the
 * user, and the startup object is then disposed.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using NORSALIO.Common;
using NORSALIO.Common.Remoting;
using NORSALIO.Config;
using NORSALIO.TransferManager.Explorer;
using ApplicationId = NORSALIO.Common.Remoting.ApplicationId;

namespace NORSALIO.TransferManager
{
    public class TransferManagerMain
    {
        /// <summary>
        /// Combined with the product version and assembly name to form the lock file name.
        /// </summary>
        private const string APP_IDENTIFIER = "{6A21EB59-BAF4-409b-A129-ADBC2A3151D6}";
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(TransferManagerMain));

        [STAThread]
        private static void Main(string[] args)
        {
            Thread.CurrentThread.Name = "TM GUI Thread";
            // Runs outside the try, so a failure here or in the next few lines ends Main without
            // the error dialog or the Dispose.
            new ConfigFileUpdater(new RegistryAppConfigStorage()).UpdateConfigFromFile();
            LoggingUtils.ConfigureLoggingEngine(ApplicationType.TRANSFER_MANAGER);
            var tmInit = new TransferManagerStartup();
            var cmdArgs = new TmStartupParams(args);
            log.DebugFormat("Starting Transfer Manager version {0}", Product.Version);
            try
            {
                StartTM(cmdArgs, tmInit);
            }
            catch (Exception e)
            {
                log.Error("Fatal error, application will be closed", e);
                tmInit.UserMessage.ShowError("Error starting Northwind Transfer Manager.", e);
            }
            finally
            {
                tmInit.Dispose();
            }
        }

        private static void StartTM(TmStartupParams cmdArgs, TransferManagerStartup tmInit)
        {
            var singleInstance = new SingleProgramInstance(APP_IDENTIFIER);
            try
            {
                if (singleInstance.IsFirstProcess)
                {
                    log.Debug("TransferManager Startup");
                    // Runs only after this process holds the lock.
                    Upgrade.KillOldTransferManagers();
                    tmInit.Init();
                    tmInit.ShowInitialForm(cmdArgs);
                    // Runs with no main form, so it returns only once Application.Exit is called.
                    Application.Run();
                }
                else
                {
                    log.Debug("Starting second instance");
                    try
                    {
                        // DisplayExistingForm shows other errors to the user itself and lets only
                        // RemotingException through to the catch below.
                        singleInstance.DisplayExistingForm(
                            cmdArgs, tmInit.UserMessage,
                            new RemoteObjectLocator(ApplicationId.TransferManager));
                    }
                    catch (System.Runtime.Remoting.RemotingException)
                    {
                        /*
                         * don't need to do anything, it means that the TM was closing
                         */
                    }
                }
            }
            finally
            {
                // Releases the lock only after the message loop ends, so a later copy keeps
                // seeing this one while its window is open.
                singleInstance?.Dispose();
            }
        }
    }
}
