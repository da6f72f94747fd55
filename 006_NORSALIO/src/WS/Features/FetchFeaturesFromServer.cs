/*
 * Reads a server's data through a web service and wraps it as ServerFeatures. The two write-only
 * flags must be set before FetchServerData. ShowLoginDialog picks the normal or the silent service
 * and allows one retry after a session call. EatExceptions turns recorded failures into a null
 * result.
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

        public bool EatExceptions
        {
            set { this.eatExceptions = value; }
        }

        public bool ShowLoginDialog
        {
            set { this.showLoginDialog = value; }
        }

        public virtual ServerFeatures FetchServerData(IServerKey server)
        {
            IFTHWebService service = CreateService(server);
            
            Exception exception;
            try
            {
                return GetFeaturesFromServer(service);
            }
            catch (UserNotLoggedInException startedWithoutUserNamePasswordException)
            {
                // A not-logged-in error on the first try is never retried, whatever the flags.
                exception = startedWithoutUserNamePasswordException;
            }
            catch (Exception other)
            {
                if (showLoginDialog)
                {
                    try
                    {
                        // A session call is made before the single retry. A not-logged-in error
                        // from it is recorded, while any other exception from the retry propagates
                        // even when EatExceptions is set.
                        service.GetSessionData();
                        return GetFeaturesFromServer(service);
                    }
                    catch (UserNotLoggedInException newException)
                    {
                        exception = newException;
                    }
                }
                else
                {
                    exception = other;
                }
            }

            // Every path that reaches here has set exception, so it is non-null.
            ProcessException(exception);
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
            NORSALIOServerData serverData = service.GetServer();
            return new ServerFeatures(serverData);
        }

        private void ProcessException(Exception e)
        {
            // With EatExceptions set the exception is dropped and the caller returns null.
            if (!eatExceptions && e != null) throw e;
        }
    }
}
