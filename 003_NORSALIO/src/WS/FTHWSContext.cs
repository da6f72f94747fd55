/*
 * Builds the web-service layer from two object-factory contexts loaded from XML resources. The
 * first is a base context whose ExternalDependencies object receives the caller's sync invoker,
 * client app id and configuration. The second is a WS context loaded on top of it. The constructor
 * takes the registries, login service, error formatter and certificate policy from the WS context
 * and installs that policy process-wide. It then creates a factory that calls back into
 * CreateInteractiveNORSALIOWebService and CreateSilentNORSALIOWebService.
 */
using System;

using Spring.Objects.Factory;

using NORSALIO.WS;
using NORSALIO.Config;
using NORSALIO.Framework;
using NORSALIO.WS.Login;

using System.ComponentModel; 

namespace NORSALIO.WS {
    /// <summary>
    /// The context containing the reference to the web service factory.
    /// </summary>
    public class FTHWSContext : IDisposable {
        /// <summary>
        /// Created last in the constructor with this context, so it only asks for services once
        /// wsCtx is ready.
        /// </summary>
        private IFTHWebServiceFactory norsalioWebServiceFactory;

        private ICPRegistry cpRegistry;
        private ILoginService loginService;
        private IErrorMessageFormatter errorMessageFormatter;

        private IObjectFactory globalCtx;
        private IThruServerUrlRegistry thruServerUrlRegistry;

        protected IListableObjectFactory wsCtx;

        private System.Net.ICertificatePolicy certPolicy;
        private ISessionRegistry sessionRegistry;

        public FTHWSContext(ISynchronizeInvoke sync, int clientAppId, IWritableConfigurationModel config) {
            // Order is important. Don't change it!!!
            globalCtx = Context.Load("NORSALIO.WS.BaseContext.xml");
            // The dependencies are written into the object held by globalCtx before wsCtx is
            // loaded with globalCtx passed in.
            ExternalDependencies extDeps = (ExternalDependencies) globalCtx.GetObject("ExternalDependencies");
            extDeps.ClientAppId = clientAppId;
            extDeps.Sync = sync;
            extDeps.ConfigurationModel = config;
            wsCtx = Context.Load("NORSALIO.WS.WSContext.xml", globalCtx);
            ServiceLocator serviceLocator = (ServiceLocator)globalCtx.GetObject("ServiceLocator");
            // The locator is taken from the base context but resolves from wsCtx, so it can only
            // be set up after wsCtx exists.
            serviceLocator.SetContext(wsCtx);
            serviceLocator.RegisterObjectName<ISynchronizeInvoke>("SyncInv");
            // Get objects that are not normal singletons
            cpRegistry = (ICPRegistry)wsCtx.GetObject("CPRegistry"); ;
            loginService = (ILoginService)wsCtx.GetObject("LoginUtils");
            errorMessageFormatter = (IErrorMessageFormatter)wsCtx.GetObject("ErrorMessageFormatter");
            certPolicy = (System.Net.ICertificatePolicy)wsCtx.GetObject("NORSALIOCertificatePolicy");
            thruServerUrlRegistry = (IThruServerUrlRegistry)wsCtx.GetObject("ThruServerUrlRegistry");
            this.sessionRegistry = (ISessionRegistry)wsCtx.GetObject("SessionRegistry");
            // ServicePointManager.CertificatePolicy is static, so this policy applies to every
            // request through ServicePointManager in the process, not only to this context.
            System.Net.ServicePointManager.CertificatePolicy = certPolicy;

            this.norsalioWebServiceFactory = new NORSALIOWebServiceFactory(this);        

        }

        public IFTHWebServiceFactory NORSALIOWebServiceFactory {
            get {
                return norsalioWebServiceFactory;
            }
        }

        public ICPRegistry CPRegistry {
            get {
                return cpRegistry;
            }
        }

        public IThruServerUrlRegistry ThruServerUrlRegistry {
            get {
                return thruServerUrlRegistry;
            }
        }

        public ISessionRegistry SessionRegistry {
            get {
                return sessionRegistry;
            }
        }

        public ILoginService LoginService{
            get {
                return loginService;
            }
        }

        public IErrorMessageFormatter ErrorMessageFormatter {
            get {
                return errorMessageFormatter;
            }
        }
        
        // Returns the silent variety
        public IFTHWebService CreateSilentNORSALIOWebService() {
            // Locking on wsCtx serialises GetObject calls from different threads. Because wsCtx is
            // null after Dispose, these methods must not be called once the context is disposed.
            lock(wsCtx) {
                return (IFTHWebService) wsCtx.GetObject("NoLoginDLGFTHWebService");
            }
        }

        public IFTHWebService CreateInteractiveNORSALIOWebService() {
            lock(wsCtx) {
                return (IFTHWebService) wsCtx.GetObject("NORSALIOWebService");
            }
        }

        public void Dispose() {
            norsalioWebServiceFactory = null;
            cpRegistry = null;

            // wsCtx was loaded with globalCtx as its parent, so it is disposed first.
            wsCtx.Dispose();
            wsCtx = null;
            globalCtx.Dispose();
            globalCtx = null;
        }
    }
}
