/*
 * Fetches features by calling GetServer on a web service from the factory and wrapping the result
 * in ServerFeatures. The two flags are set before FetchServerData, and they choose the kind of
 * service and the error handling. With ShowLoginDialog, a first failure other than
 * UserNotLoggedInException is retried once after a GetSessionData call. With EatExceptions, the
 * captured error is swallowed and null is returned.
 */
using System;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.WS.Features
{
    public class FetchFeaturesFromServer : IFeaturesFetchStrategy
    {
        private IFTHWebServiceFactory factory;
        private bool eatExceptions = false;
        private bool showLoginDialog = false;

        public FetchFeaturesFromServer(IFTHWebServiceFactory factory)
        {
            this.factory = factory;
        }

        public bool EatExceptions { set { eatExceptions = value; } }
        public bool ShowLoginDialog { set { showLoginDialog = value; } }

        public virtual ServerFeatures FetchServerData(IServerKey server)
        {
            IFTHWebService service = CreateService(server);
            Exception error;
            try
            {
                return GetFeaturesFromServer(service);
            }
            catch (UserNotLoggedInException e)
            {
                // A logged-out error is never retried; it goes straight to ProcessException.
                error = e;
            }
            catch (Exception e)
            {
                if (showLoginDialog)
                {
                    try
                    {
                        // If this call or the retry throws anything other than
                        // UserNotLoggedInException, it propagates without passing through
                        // ProcessException.
                        service.GetSessionData(); // attempt to login by calling API protected API function
                        return GetFeaturesFromServer(service);
                    }
                    catch (UserNotLoggedInException un)
                    {
                        error = un;
                    }
                }
                else
                {
                    error = e;
                }
            }
            // Example: in silent mode a failing GetServer is captured here, and because
            // eatExceptions is true, null is returned instead of an exception.
            ProcessException(error);
            return null;
        }

        private IFTHWebService CreateService(IServerKey server)
        {
            IFTHWebService service;
            if (showLoginDialog)
                service = factory.CreateWebService(server);
            else
                service = factory.CreateSilentWebService(server);
            return service;
        }

        private static ServerFeatures GetFeaturesFromServer(IFTHWebService service)
        {
            NORSALIOServerData data = service.GetServer();
            return new ServerFeatures(data);
        }

        private void ProcessException(Exception e)
        {
            if (!eatExceptions && e != null)
                throw e;
        }
    }
}
