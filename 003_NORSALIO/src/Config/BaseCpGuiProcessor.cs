using System;
using System.Collections.Generic;
using System.Diagnostics;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI;
using NORSALIO.Common.StringUtils;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.WS.Login;
namespace NORSALIO.Config {
    /// <summary>
    /// Base CpGui processor containing logic for connection parameters retrieval,
    /// binding to UI controls, login validation and emty strings validation.
    /// </summary>
    public abstract class BaseCpGuiProcessor : ICpGuiProcessor {
        private ILoginService loginService;
        private IErrorMessageFormatter errorFormatter;
        private string emptyMsg;
        private ISessionRegistry sessionRegistry;
        /// <summary>
        /// Gets or sets user message for empty strings validation error.
        /// </summary>
        /// <value>User message for empty strings validation error.</value>
        public string EmptyMsg {
            get { return this.emptyMsg; }
            set { this.emptyMsg = value; }
        }

        protected BaseCpGuiProcessor( NORSALIO.WS.Login.ILoginService service,
            IErrorMessageFormatter errorFormatter, string emptyMsg,
            ISessionRegistry sessionRegistry ) {
            this.loginService = service;
            this.errorFormatter = errorFormatter;
            this.emptyMsg = emptyMsg;
            this.sessionRegistry = sessionRegistry;
        }

        /// <summary>
        /// Binds connection parameters to <see cref="page"/>.
        /// Implementation method.
        /// </summary>
        /// <param name="page">Page to be bound.</param>
        /// <param name="readOnly">Indicated that is invoked in read only mode</param>
        public void BindControls( ICpGuiPage page, bool readOnly ) {
            DoBindControls( page );
            page.ReadOnly = readOnly;
        }
        /// <summary>
        /// Implementation method.
        /// Binds connection params to specified page.
        /// </summary>
        /// <param name="page">Page to be bound</param>
        public abstract void DoBindControls( ICpGuiPage page );

        public bool ValidateLogin( ICpGuiPage page, ProxyConfig proxyConfig, System.Action<string> errorHandler ) {
            IConnectionParameters cp = GetCp( page );
            try {
                using( WaitCursor.ForControl( page.Control ) ) {
                    loginService.Login( cp, proxyConfig, false );
#if DEBUG
                    // Делаем принудительный разлогин для постановки тест-кейсов:
                    this.sessionRegistry.GetSession( cp.Server ).Expire( null );
#endif
                }
            } catch( Exception ex ) {
                // Thru Dispatcher serves only the latest version of Thru native client, hence there is no need for backward compatibility here
                string message = errorFormatter.FormatErrorMessage( ex, cp, true, ProxyUtil.IsProxyConfigured( proxyConfig ) );
                errorHandler( "Failed to login with the specified parameters.\nError details: " + message );
                return false;
            }

            return true;
        }

        public bool ValidateControls( ICpGuiPage page, System.Action<string> errorHandler,
                                                       System.Action<List<Pair<string, string>>> additionalEmptyPairSetup ) {
            Debug.Assert( page != null );

            List<Pair<string, string>> emptyPairs = new List<Pair<string, string>>();
            this.SetupEmptyCheckPairs( page, emptyPairs );

            if( additionalEmptyPairSetup != null )
                additionalEmptyPairSetup( emptyPairs );

            string result = Smart.CheckForEmpty( emptyMsg, emptyPairs );
            if( !result.Equals( string.Empty ) ) {
                if( errorHandler != null )
                    errorHandler( result );
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets connection parameters from specified page.
        /// </summary>
        /// <param name="page">Page to retrieve connection parameters from.</param>
        /// <returns>Connection parameters converted from page.</returns>
        public abstract IConnectionParameters GetCp( ICpGuiPage page );
        /// <summary>
        /// Setups empty check pairs for page validation.
        /// </summary>
        /// <param name="page">Page for which empty check pairs are setuped.</param>
        /// <param name="substs">List that must be populated with empty check pairs.</param>
        protected abstract void SetupEmptyCheckPairs( ICpGuiPage page, List<Pair<string, string>> substs );

    }
}
