using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Threading;
using NORSALIO.Common;
using NORSALIO.Common.Remoting;

namespace NORSALIO.TransferManager.Explorer
{
    /// <summary>
    /// Holds a locked file so only one process per product version, assembly and identifier counts
    /// as the first copy.
    /// </summary>
    public class SingleProgramInstance : IDisposable
    {
        private FileStream processSync;
        private bool owned = false;

        public SingleProgramInstance(string identifier)
        {
            // The name includes the version, so copies of different versions never see each other
            // as running.
            // A lock on a file of that name: a named mutex is seen by other processes on Windows
            // only, a file lock also under Mono.
            processSync = new FileStream(Path.Combine(Path.GetTempPath(), Product.Version + AssemblyName + identifier + ".lock"),
                FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                processSync.Lock(0, 1);
                owned = true;
            }
            catch (IOException)
            {
                processSync.Dispose();
            }
        }

        public bool IsFirstProcess => owned;

        private static string AssemblyName => Assembly.GetExecutingAssembly().GetName().Name;

        public void Dispose()
        {
            // Only the owner holds the lock; resetting the
            // flag makes a second Dispose do nothing.
            if (owned)
            {
                processSync.Dispose();
                owned = false;
            }
        }

        public void DisplayExistingForm(TmStartupParams args, IUserMessage userMessage, IRemoteObjectLocator locator)
        {
            try
            {
                locator
                    .GetObject<ITmFormManager>("TmFormManager")
                    .DisplayTmForm(args);
            }
            catch (RemotingException)
            {
                // Rethrown so the caller can treat a running copy that is shutting down as a quiet
                // exit instead of an error.
                throw;
            }
            catch (Exception e)
            {
                DisplayError(e, userMessage);
            }
        }

        private static void DisplayError(Exception e, IUserMessage userMessage)
        {
            try
            {
                userMessage.ShowError("Error starting Northwind Transfer Manager.", e);
            }
            catch (Exception x)
            {
                // Both are logged because the error dialog itself failed, so the user saw nothing.
                log.Error("Error showing UserMessage", x);
                log.Error("Original exception", e);
            }
        }

        private static readonly log4net.ILog log 
            = log4net.LogManager.GetLogger(typeof (SingleProgramInstance));
    }
}
