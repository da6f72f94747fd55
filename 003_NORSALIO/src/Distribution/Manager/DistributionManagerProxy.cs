using System;
using NORSALIO.Common.Remoting;
using NORSALIO.Platform;
using NORSALIO.Common;
using log4net;
using System.Runtime.Remoting;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution.Queue;
using System.Web.Services.Protocols;
using System.IO;

namespace NORSALIO.Distribution.Manager
{
    /// <summary>
    /// Proxy for the DistributionManager
    /// </summary>
    public class DistributionManagerProxy : IDistributionManager, IDistributionCreator
    {
        private const string ERROR_MSG = "Error starting transfer manager and call distribution manager";
        /// <summary>
        /// {0} is filled with the message of the exception from the failed retry.
        /// </summary>
        private  string ERROR_SENDING = "Error sending distribution.\n\nError starting THRU Transfer Manager." +
           "\nError details: {0}" +
           "\nPlease contact your administrator for more information.";
        private String FILE_NOT_FOUND = "Error sending distribution.\n\nCannot run THRU Transfer Manager because it is not found.";    

        private string remoteName;
        private IApplicationStarter tmStarter;
        private IRemoteObjectLocator locator;
        #region IDistributionManager Members

        /// <summary>
        /// remoteName is the name the locator uses to find the remote manager, and tmStarter is the
        /// transfer manager launched before a retry.
        /// </summary>
        public DistributionManagerProxy(string remoteName, IApplicationStarter tmStarter, IRemoteObjectLocator locator)
        {
            this.remoteName = remoteName;
            this.tmStarter = tmStarter;
            this.locator = locator;
        }

        /// <summary>
        /// Forwards the request to the remote manager, starting it and retrying once if needed.
        /// </summary>
        public void CreateDistribution(CreateDistributionInfo info)
        {
            RemoteCall(
                delegate(IDistributionManager manager)
                {
                    manager.CreateDistribution(info);
                });
        }

        public void UpdateDistribution(IDistributionInfo info)
        {
            RemoteCall(
             delegate(IDistributionManager manager)
             {
                 manager.UpdateDistribution(info);
             });
        }

        /// <summary>
        /// Makes the first attempt. A RemotingException (manager unreachable) or a
        /// ManagerNotStartedException (the remote singleton has no manager set) triggers one
        /// restart-and-retry; other exceptions propagate unchanged.
        /// </summary>
        private void RemoteCall(Action<IDistributionManager> action)
        {
            try
            {
                // RemoteManager looks the object up again on each access, so the retry uses a
                // fresh reference after the process starts.
                action(RemoteManager);
            }
            catch (RemotingException e)
            {
                log.Error("Error call distribution manager", e);
                RetryRemoteCall(action);
            }
            catch (ManagerNotStartedException)
            {
                log.Debug("Restarting distribution manager");
                RetryRemoteCall(action);
            }
        }

        private void RetryRemoteCall(Action<IDistributionManager> action)
        {
            try
            {
                // This retry happens once only. An IOException becomes installation-corrupted text
                // built from FILE_NOT_FOUND; SOAP and remoting errors become ERROR_SENDING with
                // the exception message. Any other exception, including another
                // ManagerNotStartedException, propagates as is.
                tmStarter.Start();
                action(RemoteManager);
            }
            catch (IOException e)
            {
                log.Error(ERROR_MSG, e);
                throw new ApplicationException(Product.InstallationCorrupted(FILE_NOT_FOUND), e);
            }
            catch (SoapException e)
            {
                log.Error(ERROR_MSG, e);
                throw new ApplicationException(string.Format(ERROR_SENDING, e.Message), e);
            }
            catch (RemotingException e)
            {
                log.Error(ERROR_MSG, e);
                throw new ApplicationException(string.Format(ERROR_SENDING, e.Message), e);
            }
        }

        #endregion

        /// <summary>
        /// Looks up the manager by name each time it is read; nothing is cached.
        /// </summary>
        private IDistributionManager RemoteManager
        {
            get { return locator.GetObject<IDistributionManager>(remoteName); }
        }

        private static readonly ILog log = LogManager.GetLogger(typeof(DistributionManagerProxy));
    }
}
