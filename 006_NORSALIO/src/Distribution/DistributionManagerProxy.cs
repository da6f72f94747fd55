/*
 * Forwards distribution create and update requests to a remote distribution manager, found by name
 * through the object locator. Each request first checks, through a web service session call, that
 * the target server has not changed. A ServerChangedException is reported to the change handler
 * and rethrown, so no remote call happens. If the remote call fails because the manager is
 * unreachable or not started, the transfer manager is started and the call is tried exactly once
 * more, after which failures are wrapped in a user-facing message.
 */
using System;
using System.Runtime.Remoting;
using NORSALIO.Common;
using NORSALIO.Common.Remoting;
using NORSALIO.Distribution.Manager;
using NORSALIO.Platform;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions.ServerExceptions;
using log4net;

namespace NORSALIO.Distribution
{
    public class DistributionManagerProxy : IDistributionManagerProxy
    {
        private const string ERROR_MSG = "Error starting transfer manager and call distribution manager";

        private string remoteName;
        private IApplicationStarter tmStarter;
        private IRemoteObjectLocator locator;
        private IFTHWebServiceFactory serviceFactory;
        private IServerChangeHandler serverChangeHandler;
        
        private static readonly ILog log = LogManager.GetLogger(typeof(DistributionManagerProxy));

        private string ERROR_SENDING    = "Error sending distribution.\n\nError starting Garnoza Transfer Manager.\nError details: {0}\nPlease contact your administrator for more information.";
        private string FILE_NOT_FOUND   = "Error sending distribution.\n\nCannot run Garnoza Transfer Manager because it is not found.";
        
        public DistributionManagerProxy(string remoteName, IApplicationStarter tmStarter, IRemoteObjectLocator locator, IFTHWebServiceFactory serviceFactory, IServerChangeHandler serverChangeHandler)
        {
            this.remoteName = remoteName;
            this.tmStarter = tmStarter;
            this.locator = locator;
            this.serviceFactory = serviceFactory;
            this.serverChangeHandler = serverChangeHandler;
        }

        public void CreateDistribution(NewDistributionKey key, CreateDistributionInfo creationInfo)
        {
            CheckServerChange(key.Server);
            // The key's item id is written into the creation info, so the caller's object is
            // changed before the remote call.
            creationInfo.EntryId = key.ItemId;
            MakeRemoteCall(manager => manager.CreateDistribution(creationInfo));
        }

        public void UpdateDistribution(IDistributionInfo info)
        {
            CheckServerChange(info.Server);
            MakeRemoteCall(delegate(IDistributionManager manager) 
            {
                manager.UpdateDistribution(info);
            });
        }

        private void CheckServerChange(IServerKey server)
        {
            try
            {
                IFTHWebService service = serviceFactory.CreateWebService(server);
                // This call matters only because it can raise ServerChangedException; the session
                // data itself is not used.
                service.GetSessionData();
            }
            catch (ServerChangedException exception)
            {
                serverChangeHandler.HandleServerChange(exception);
                throw;
            }
        }

        private void MakeRemoteCall(Action<IDistributionManager> action)
        {
            try
            {
                // RemoteManager looks up the remote object on each access, so the retry gets a
                // fresh reference.
                action.Invoke(RemoteManager);
            }
            catch (RemotingException exception)
            {
                log.Error("Error call distribution manager", exception);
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
                // With TMStarter, Start waits until the manager reports ready, and its startup
                // failures surface here as IOException or RemotingException.
                tmStarter.Start();
                action.Invoke(RemoteManager);
            }
            catch (System.IO.IOException exception)
            {
                // FileNotFoundException derives from IOException, so an empty installation path
                // ends up here too. Other exception types, including a second
                // ManagerNotStartedException, propagate unchanged.
                log.Error(ERROR_MSG, exception);
                throw new ApplicationException(Product.InstallationCorrupted(FILE_NOT_FOUND), exception);
            }
            catch (BaseServerException exception)
            {
                log.Error(ERROR_MSG, exception);
                // The server or remoting message fills the {0} slot of ERROR_SENDING.
                throw new ApplicationException(string.Format(ERROR_SENDING, exception.Message), exception);
            }
            catch (RemotingException exception)
            {
                log.Error(ERROR_MSG, exception);
                throw new ApplicationException(string.Format(ERROR_SENDING, exception.Message), exception);
            }
        }

        private IDistributionManager RemoteManager
        {
            get
            {
                return locator.GetObject<IDistributionManager>(remoteName);
            }
        }
    }
}
