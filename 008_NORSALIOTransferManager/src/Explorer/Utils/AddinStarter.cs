/*
 * Looks up a remoted add-in object by name, launches its host process when the object is missing
 * or reports FAILED_TO_START, then polls once a second until it reports STARTED or time runs out.
 * Subclasses supply the registry name that locates the host executable, the launch itself, the
 * file checked for installation and a process-running check. Start adds one retry on top of
 * StartAddin and throws AddinNotLoadedException unless the add-in ends up STARTED.
 */
using System;
using System.Threading;
using log4net;
using NORSALIO.Common;
using NORSALIO.Common.Exceptions;
using NORSALIO.Common.Remoting;
using NORSALIO.Platform;
using System.Diagnostics;
using System.Web.Services.Protocols;
using NORSALIO.TransferManager.Explorer.GUIControllers;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.IO;
using Microsoft.Win32;
using NORSALIO.Config;


namespace NORSALIO.TransferManager.Explorer.Utils
{
    public abstract class AddinStarter : IAddinStarter, IApplicationStarter
    {
        /// <summary>
        /// Returned in place of null, so callers can always read State; it reports FAILED_TO_START
        /// and ignores distribution requests.
        /// </summary>
        protected class DummyAddin : IAddin
        {
            #region IConnectivity Member

            public AddinState State
            {
                get { return AddinState.FAILED_TO_START; }
            }
            public void CreateNewDistribution(System.Collections.Generic.IList<NORSALIO.Common.Distribution.IAttachment> attachments, NORSALIO.WS.IServerKey server)
            {
                // Does nothing
            }

            #endregion

        }

        #region Members
        protected const int second = 1000;       

        private const int OUTLOOK_START_TIMEOUT = 15;

        /// <summary>
        /// WaitForAddinToEnd checks the process this many times and sleeps NOTFUN_INTERVAL only
        /// after checks that find it running.
        /// </summary>
        private const int NOTFUN_TRIES = 10;

        private const int NOTFUN_INTERVAL = second;
        
        private IRemoteObjectLocator locator;

        private string remoteName;
        
        private IConfigurationModel config;

        protected abstract bool StartAddinProcess(int timeout, string addinFileName);

        protected abstract string GetAddinRegistryName();

        protected abstract string GetCheckedFileName();

        protected abstract bool IsAddinProcessRun();

        #endregion

        public AddinStarter(IRemoteObjectLocator locator, string remoteName, IConfigurationModel config)
        {
            this.locator = locator;
            this.remoteName = remoteName;
            this.config = config;
        }

        /// <summary>
        /// A RemotingException from the lookup, or from reading State for the log line, is logged
        /// and turned into null.
        /// </summary>
        protected IAddin GetAddin()
        {
            try
            {
                IAddin remotedAddin = locator.GetObject<IAddin>(remoteName);
                log.Debug("Addin state is " + remotedAddin.State);
                return remotedAddin;

            }
            catch (RemotingException e)
            {
                log.Error("Can't get Addin", e);
                return null;
            }
        }

        /// <summary>
        /// Both loops draw on one budget of timeout seconds: with 15, if the object appears after 4
        /// retries, only 11 seconds remain for it to reach STARTED. When the budget runs out, a
        /// DummyAddin is returned, never null.
        /// </summary>
        protected IAddin GetAddin(int timeout)
        {
            int _timeout = timeout;            
            IAddin remotedAddin = GetAddin();
            while (remotedAddin == null && _timeout > 0) // Addin object doesnt exist
            {
                System.Threading.Thread.Sleep(second);
                _timeout--;
                remotedAddin = GetAddin();
            }
           
            if (remotedAddin != null)
            {
                // State is read again on each pass from the same object, which is not looked up
                // again.
                while (remotedAddin.State != AddinState.STARTED && _timeout > 0)
                {
                    System.Threading.Thread.Sleep(second);
                    _timeout--;
                }

                if (remotedAddin.State == AddinState.STARTED)
                {
                    return remotedAddin;
                }
            }
            return new DummyAddin();
        }

        #region IAddinStarter Members

        /// <summary>
        /// A failed launch is only logged; the result always comes from polling GetAddin for up to
        /// OUTLOOK_START_TIMEOUT seconds.
        /// </summary>
        public IAddin StartAddin()
        {
            log.Debug("Starting addin if needed");
            IAddin addin = GetAddin();
            if (addin == null || addin.State == AddinState.FAILED_TO_START)
            {
                if (!StartAddinProcess(OUTLOOK_START_TIMEOUT))
                {
                    log.Error("Addin still don't start, after " + OUTLOOK_START_TIMEOUT + " seconds.");
                }
            }
            else
            {
                log.Debug("Addin process is running");

            }
            return GetAddin(OUTLOOK_START_TIMEOUT);
        }

        /// <summary>
        /// After a FAILED_TO_START result, StartAddin runs again only if WaitForAddinToEnd returns
        /// true.
        /// </summary>
        public void Start()
        {
            IAddin addin = StartAddin();
            if(addin.State == AddinState.FAILED_TO_START)
            {
                if (WaitForAddinToEnd(NOTFUN_TRIES, NOTFUN_INTERVAL))
                {
                    addin = StartAddin();
                }
                else
                    throw new AddinNotLoadedException();
            }
            if (addin.State != AddinState.STARTED)
                throw new AddinNotLoadedException();


        }

        /// <summary>
        /// Returns only the last check's answer, true when the process was still running on the
        /// final try.
        /// </summary>
        private bool WaitForAddinToEnd(int tries, int timePeriod)
        {
            bool orgProcRun = false;
            for (int i = 0; i < tries; i++)
            {
                if (orgProcRun = IsAddinProcessRun())
                {
                    System.Threading.Thread.Sleep(timePeriod);
                }
            }
            return orgProcRun;
        }

        /// <summary>
        /// fileName acts as a GetFiles search pattern; the result is true only when exactly one
        /// file matches, and false when the directory is missing or ArgumentException is raised.
        /// </summary>
        protected bool IsFileInInstallationDirectory(string fileName)
        {
            IAppConfigStorage storage = new RegistryAppConfigStorage();

            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(PathUtil.InstallationPath());
                if (dirInfo.Exists)
                {
                    FileInfo[] files = dirInfo.GetFiles(fileName);
                    return files.Length == 1 ? true : false;
                }
                else
                    return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        private bool isAddinInstalledCheckPerformed = false;
        private bool isAddinInstalled = false;
        /// <summary>
        /// A missing host path returns false without setting the flag, so it is checked again next
        /// call; once the file check runs, the flag is set even if that check throws.
        /// </summary>
        public bool IsAddinInstalled()
        {
            if (!isAddinInstalledCheckPerformed)
            {
                
                if (PathUtil.GetAddinHostExePath(GetAddinRegistryName()) == null) // machine don't have addin registry
                {
                    isAddinInstalled = false;
                    return isAddinInstalled;
                }

                try
                {
                    isAddinInstalled = IsFileInInstallationDirectory(this.GetCheckedFileName());
                }
                finally
                {
                    isAddinInstalledCheckPerformed = true;
                }
            }
            return isAddinInstalled;
        }


        #endregion

        /// <summary>
        /// An exception, or a null or empty path, is reported as false.
        /// </summary>
        private bool StartAddinProcess(int timeout)
        {
            try
            {
                string path = PathUtil.GetAddinHostExePath(GetAddinRegistryName());

                if (!string.IsNullOrEmpty(path))
                {
                    return StartAddinProcess(timeout, path);
                }
            }
            catch (Exception e)
            {
                log.Error("Exception in StartOutlookProcessIfNeeded", e);
            }
            return false;

        }

        #region Members
        private static readonly ILog log = LogManager.GetLogger(typeof(AddinStarter));

        #endregion

    }
}
