/*
 * Turns exceptions raised while connecting or signing in into messages for the user.
 * FormatErrorMessage first unwraps certain wrapper exceptions. It then picks a message provider by
 * the exception's exact runtime type, or falls back to the exception's own Message. Next it fills
 * the placeholders in the chosen template and finally either drops the <ENTER> markers or cuts out
 * the whole marked span. The providers are nested classes that share this class's message
 * constants, and the two that name a ticket server URL get it from the injected URL registry. Both
 * dictionaries are filled once in the constructor and only read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Web.Services.Protocols;
using System.Net;
using NORSALIO.WS.Exceptions;
using NORSALIO.Config;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;

namespace NORSALIO.WS.Login
{
	public class ErrorMessageFormatter : IErrorMessageFormatter
	{
		/// <summary>
		/// Markers embedded in the templates below; ReplacePlaceholders swaps each one for one of
		/// the two texts stored for it in the templates dictionary.
		/// </summary>
		private const string CORRECT_PROXY_PLACEHOLDER = "<PLEASE_CORRECT_PROXY>";
		private const string INCORRECT_PROXY_PLACEHOLDER = "<INCORRECT_PROXY>";
        private const string READONLY_MODE_PLACEHOLDER = "<READONLY>";
        private const string SERVER_PLACEHOLDER = "<SERVER>";

        /// <summary>
        /// The text between these markers asks the user to change the parameters; StripInvitations
        /// either keeps that text and drops only the markers, or removes the whole span when
        /// editing is prohibited.
        /// </summary>
        private const string ENTER_START_PLACEHOLDER = "<ENTER>";
        private const string ENTER_END_PLACEHOLDER = "</ENTER>";

        private const string THRU_SERVER = "Thru server";
        private const string TICKET_SERVER = "Thru Ticket server";

        /// <summary>
        /// Example for a non-ticket error, a configured proxy and editable parameters: "Cannot find
        /// Thru server. Please enter correct URL or correct proxy settings."
        /// </summary>
        private const string DEFAULT_SERVER_NOT_FOUND = "Cannot find <SERVER>."
            + ENTER_START_PLACEHOLDER + " Please enter correct URL"
                + CORRECT_PROXY_PLACEHOLDER + "."
            + ENTER_END_PLACEHOLDER + READONLY_MODE_PLACEHOLDER;

        private const string SERVER_NOT_FOUND = "Cannot find <SERVER> at the specified URL."
            + " Please check your network connection"
                + CORRECT_PROXY_PLACEHOLDER + "."
            + READONLY_MODE_PLACEHOLDER;

        private const string CANNOT_CONNECT = "Cannot connect to <SERVER>."
            + ENTER_START_PLACEHOLDER + " Please contact your administrator."
                + ENTER_END_PLACEHOLDER + READONLY_MODE_PLACEHOLDER;

        private const string INCORRECT_LOGIN_PARAMS = "Incorrect username or password."
            + ENTER_START_PLACEHOLDER + " Please provide correct login information."
                + ENTER_END_PLACEHOLDER + READONLY_MODE_PLACEHOLDER;

        /// <summary>
        /// {0} is filled with the user name by string.Format inside a provider, before the
        /// placeholders are replaced.
        /// </summary>
        private const string INACTIVE_USER = "Access denied for user \"{0}\". User is disabled."
            + ENTER_START_PLACEHOLDER + " Please contact your administrator."
                + ENTER_END_PLACEHOLDER + READONLY_MODE_PLACEHOLDER;

        private const string ACCESS_DENIED = "Access denied for user \"{0}\"."
            + ENTER_START_PLACEHOLDER + " Please contact your administrator."
                + ENTER_END_PLACEHOLDER + READONLY_MODE_PLACEHOLDER;

        /// <summary>
        /// &lt;SERVER&gt; occurs twice here; StringBuilder.Replace swaps every occurrence, so both
        /// read the same server kind.
        /// </summary>
        private const string INVALID_NORSALIO_SERVER = "<SERVER> URL does not point at a valid <SERVER>"
            + INCORRECT_PROXY_PLACEHOLDER + "."
            + ENTER_START_PLACEHOLDER + " Please enter correct URL"
            + CORRECT_PROXY_PLACEHOLDER + "."
            + ENTER_END_PLACEHOLDER + READONLY_MODE_PLACEHOLDER;

        /// <summary>
        /// Has no &lt;ENTER&gt; span, so StripInvitations leaves it unchanged in either mode apart
        /// from the marker check.
        /// </summary>
        private const string TICKET_MISCONFIGURATION = "Thru server URL returned by a Ticket Server"
            + " does not allow connection to a Thru Server. Please check the Ticket Server"
            + " configuration file for correct URL to a Thru server, proxy settings, and SSL settings."
            + READONLY_MODE_PLACEHOLDER;

        /// <summary>
        /// {0} receives the ticket server URL looked up from the registry by
        /// ServerErrorMsgProvider.GetSsoMsg.
        /// </summary>
        private const string INVALID_NORSALIO_SERVER_TICKET = "Thru Server URL returned by"
            + " Thru Ticket server ({0}) does not point at a valid"
            + " Thru server."
            + ENTER_START_PLACEHOLDER + " Please contact your administrator"
                + CORRECT_PROXY_PLACEHOLDER + "."
            + ENTER_END_PLACEHOLDER
            + READONLY_MODE_PLACEHOLDER;

        private const string OUTDATED_NORSALIO_SERVER = "Thru server URL points at an outdated Thru server."
                + ENTER_START_PLACEHOLDER + " Please enter correct URL." + ENTER_END_PLACEHOLDER
                        + READONLY_MODE_PLACEHOLDER;

        private const string CLIENT_IP_IS_INVALID = "IP address of the client is not available or invalid."
            + READONLY_MODE_PLACEHOLDER;

        private const string INVALID_OPERATION = "Internal server error."
            + READONLY_MODE_PLACEHOLDER;

        private const string CANNOT_FIND_PROXY = "Cannot find proxy server at the specified URL."
            + " Please check your network connection."
            + READONLY_MODE_PLACEHOLDER;

        private const string SERVER_NOT_FOUND_TICKET = "Cannot find Thru server at the URL returned by"
            + " Thru Ticket server ({0})."
            + ENTER_START_PLACEHOLDER + " Please contact your administrator" + CORRECT_PROXY_PLACEHOLDER + "."
            + ENTER_END_PLACEHOLDER
            + READONLY_MODE_PLACEHOLDER;

        private const string SESSION_NOT_EXISTS = "You have signed in to Thru on another computer."
            + " Please click the OK button to sign in again."
            + READONLY_MODE_PLACEHOLDER;

        // Injected dependencies
        private IThruServerUrlRegistry urlRegistry;
        /// <summary>
        /// ConnectionParametersNotEditable is read from this model on every call, so each message
        /// reflects the model's current value.
        /// </summary>
        private NORSALIO.Config.IConfigurationModel model;

        // General-purpose instance variables
        private Dictionary<Type, IErrorMsgProvider> errorMsgProviders = new Dictionary<Type,IErrorMsgProvider>();
        /// <summary>
        /// Maps each placeholder to two replacement texts: the first is used when the flag passed
        /// to ReplacePlaceholder is true, the second when it is false.
        /// </summary>
        private Dictionary<string, Pair<string, string>> templates = new Dictionary<string,Pair<string,string>>();


		#region Constructor and Initialization.


        public ErrorMessageFormatter(IThruServerUrlRegistry urlRegistry, IConfigurationModel model)
        {
            this.urlRegistry = urlRegistry;
            this.model = model;
            SetupDictionaries();
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each exception type and each placeholder
        /// may be registered only once. SoapException and ServerError get separate instances of the
        /// same provider class.
        /// </summary>
        void SetupDictionaries()
        {
            // Associate appropriate exception class names with providers of corresponding error messages.
            errorMsgProviders.Add(typeof(System.Net.WebException), new WebExceptionsMsgProvider(urlRegistry));
            errorMsgProviders.Add(typeof(System.Web.Services.Protocols.SoapException), new ServerErrorMsgProvider(urlRegistry));
            errorMsgProviders.Add(typeof(ServerError), new ServerErrorMsgProvider(urlRegistry));
            errorMsgProviders.Add(typeof(InvalidThruProtocolException), new InvalidProtocolExceptionMsgProvider());
            errorMsgProviders.Add(typeof(InvalidOperationException), new InvalidOperationExceptionMsgProvider());
            errorMsgProviders.Add(typeof(UriFormatException), new UriFormatExceptionMsgProvider());
            errorMsgProviders.Add(typeof(InvalidTicketException), new InvalidTicketExceptionMsgProvider());
            errorMsgProviders.Add(typeof(UserNotLoggedInException), new UserNotLoggedInExceptionMsgProvider());

            // Set simple values that will be used when creating custom error messages.
            templates.Add(SERVER_PLACEHOLDER, Create.Pair<string, string>(TICKET_SERVER, THRU_SERVER));
            templates.Add(CORRECT_PROXY_PLACEHOLDER, Create.Pair<string, string>(" or correct proxy settings", string.Empty));
            templates.Add(INCORRECT_PROXY_PLACEHOLDER, Create.Pair<string, string>(" or proxy settings are incorrect", string.Empty));
            // This sentence is appended only when the model marks connection parameters as not
            // editable; otherwise the marker vanishes.
            templates.Add(READONLY_MODE_PLACEHOLDER, Create.Pair<string, string>(
                " In addition, your administrator prohibited editing Thru connection parameters."
                + " Please contact your administrator.", string.Empty));

        }

		#endregion


        #region IErrorMessageFormatter members

        /// <summary>
        /// A null exception yields an empty string. isTicketError is taken from the outermost
        /// exception, before any unwrapping, so it stays set while DoFormat descends into the inner
        /// exception.
        /// </summary>
        public string FormatErrorMessage(Exception err, IConnectionParameters cp,
            bool isDefServer, bool isProxyConfigured)
        {
            if (err == null)
                    return string.Empty;

            return DoFormat(err, cp, isDefServer, isProxyConfigured,
                err is TicketServerException, model.ConnectionParametersNotEditable);
        }

        #endregion

        /// <summary>
        /// Recurses through inner exceptions while ProcessInnerException says so, passing every
        /// flag along unchanged, then formats the innermost such exception. Placeholders are
        /// replaced before invitations are stripped, because the read-only text sits after
        /// &lt;/ENTER&gt; and must survive the cut.
        /// </summary>
        string DoFormat(Exception err, IConnectionParameters cp,
            bool isDefServer, bool isProxyConfigured, bool isTicketError, bool isFromUneditableDialog)
        {
            if (ProcessInnerException(err))
            {
                return DoFormat(err.InnerException, cp, isDefServer, isProxyConfigured,
                    isTicketError, isFromUneditableDialog);
            }

            string rawMsg;

            Type t = err.GetType();
            if (errorMsgProviders.ContainsKey(t))
            {
                rawMsg = errorMsgProviders[t].GetErrorMessage(err, cp, isDefServer, isProxyConfigured, isTicketError);
            }
            else
            {
                // Unregistered types use their own Message, which still passes through placeholder
                // replacement and stripping; text without markers comes out unchanged.
                rawMsg = err.Message;
            }
            return StripInvitations(ReplacePlaceholders(rawMsg, isProxyConfigured, isTicketError), isFromUneditableDialog);
        }

        /// <summary>
        /// When editing is allowed, only the markers are removed. Otherwise the first
        /// &lt;ENTER&gt;…&lt;/ENTER&gt; span is cut out. Example: "Cannot connect to Thru
        /// server.&lt;ENTER&gt; Please contact your administrator.&lt;/ENTER&gt; In addition, …"
        /// becomes "Cannot connect to Thru server. In addition, …".
        /// </summary>
        static string StripInvitations(string s, bool isFromUneditableDialog)
        {
            if (!isFromUneditableDialog)
            {
                return s.Replace(ENTER_START_PLACEHOLDER, string.Empty).Replace(ENTER_END_PLACEHOLDER, string.Empty);
            }
            else
            {
                int startIndex = s.IndexOf(ENTER_START_PLACEHOLDER);
                int endIndex = s.IndexOf(ENTER_END_PLACEHOLDER);
                // A string lacking either marker, such as a raw exception message, is returned as
                // is.
                if (startIndex < 0 || endIndex < 0)
                {
                    return s;
                }

                // A split count of 2 cuts only at the first occurrence, so only the first span is
                // removed.
                string[] headAndRest = s.Split(new string[] { ENTER_START_PLACEHOLDER }, 2, StringSplitOptions.None);
                string[] spanAndTail = headAndRest[1].Split(new string[] { ENTER_END_PLACEHOLDER }, 2, StringSplitOptions.None);
                return headAndRest[0] + spanAndTail[1];
            }
        }

        /// <summary>
        /// Only these two wrapper types are unwrapped, and only when they carry an inner exception.
        /// A UserNotLoggedInException without one reaches its own provider, which returns an empty
        /// string.
        /// </summary>
        static bool ProcessInnerException(Exception err)
        {
            return (err is UserNotLoggedInException || err is TicketServerException) && err.InnerException != null;
        }

        string ReplacePlaceholders(string template, bool isProxyConfigured, bool isTicketError)
        {
            StringBuilder sb = new StringBuilder(template);
            ReplacePlaceholder(sb, SERVER_PLACEHOLDER, isTicketError);
            // Proxy hints are shown only when a proxy is configured and the error did not come
            // from the ticket server.
            ReplacePlaceholder(sb, CORRECT_PROXY_PLACEHOLDER, isProxyConfigured && !isTicketError);
            ReplacePlaceholder(sb, INCORRECT_PROXY_PLACEHOLDER, isProxyConfigured && !isTicketError);
            // Uses the model value directly, which equals the isFromUneditableDialog flag computed
            // in FormatErrorMessage.
            ReplacePlaceholder(sb, READONLY_MODE_PLACEHOLDER, model.ConnectionParametersNotEditable);
            return sb.ToString();
        }

        void ReplacePlaceholder(StringBuilder sb, string placeholder, bool flag)
        {
            // The assert only checks debug builds; in a release build an unknown key makes the
            // dictionary indexer throw KeyNotFoundException.
            Debug.Assert(templates.ContainsKey(placeholder));

            Pair<string, string> p = templates[placeholder];
            sb.Replace(placeholder, flag ? p.First : p.Second);
        }


		#region .NET Exceptions to message substitution

        //
        // Default sub-class-based message provider assigned to exceptions.
        //
        class WebExceptionsMsgProvider : IErrorMsgProvider
        {
            IThruServerUrlRegistry urlRegistry;

            public WebExceptionsMsgProvider(IThruServerUrlRegistry urlRegistry)
            {
                this.urlRegistry = urlRegistry;
            }

            /// <summary>
            /// Casts to WebException without checking, because this provider is registered only
            /// under that exact type.
            /// </summary>
            public string GetErrorMessage(Exception e, IConnectionParameters cp,
                bool isDefServer, bool isProxyConfigured, bool isTicketError)
            {
                WebException exc = (WebException)e;
                bool isSso = false;
                // The dispatcher runs the delegate that matches the concrete parameter type, so
                // isSso becomes true only for SsoConnectionParameters.
                cp.Accept(new CPTypeDispatcher(
                    delegate (ConnectionParameters cp1) { isSso = false; },
                    delegate (SsoConnectionParameters cp1) { isSso = true; }
                ));

                switch (exc.Status)
                {
                    case WebExceptionStatus.ConnectFailure:
                        return CANNOT_CONNECT;
                    case WebExceptionStatus.NameResolutionFailure:
                        // For SSO parameters that did not fail at the ticket server, the message
                        // names the ticket server URL. Otherwise the default-server variant is
                        // chosen when isDefServer is set.
                        return isSso && !isTicketError ? GetSsoMsg((SsoConnectionParameters)cp)
                                : isDefServer ? DEFAULT_SERVER_NOT_FOUND : SERVER_NOT_FOUND;
                    case WebExceptionStatus.ProtocolError:
                        return isSso && !isTicketError ? TICKET_MISCONFIGURATION : INVALID_NORSALIO_SERVER;
                    case WebExceptionStatus.ProxyNameResolutionFailure:
                        return CANNOT_FIND_PROXY;
                    default:
                        // Unmapped statuses return the raw message plus the enum name, for example
                        // "… ErrorCode: Timeout".
                        return exc.Message + " ErrorCode: " + exc.Status;
                }
            }

            private string GetSsoMsg(SsoConnectionParameters cp)
            {
                // Casts cp.Server to SsoServerKey so the registry can look up the ticket server
                // URL.
                return string.Format(SERVER_NOT_FOUND_TICKET, urlRegistry.GetUrlForTicketServer((SsoServerKey)cp.Server));
            }
        }

        //
        // Provides user-defined error messages for SoapException or ServerError.
        //
        class ServerErrorMsgProvider : IErrorMsgProvider
        {
            IThruServerUrlRegistry urlRegistry;

            public ServerErrorMsgProvider(IThruServerUrlRegistry urlRegistry)
            {
                this.urlRegistry = urlRegistry;
            }

            public string GetErrorMessage(Exception e, IConnectionParameters cp,
                bool isDefServer, bool isProxyConfigured, bool isTicketError)
            {
                // SoapException is converted with ServerError.FromSoap so that both registered
                // types are handled by the same error-code switch.
                ServerError se;
                if (e is SoapException)
                {
                    se = ServerError.FromSoap((SoapException) e);
                }
                else if (e is ServerError)
                {
                    se = (ServerError)e;
                }
                else
                {
                    // Unreachable through DoFormat, which registers this provider only for
                    // SoapException and ServerError.
                    return string.Empty;
                }

                bool isSso=false;
                CPTypeDispatcher disp = new CPTypeDispatcher(
                    delegate(ConnectionParameters cp1) { isSso = false; },
                    delegate(SsoConnectionParameters cp1) { isSso = true; }
                );
                cp.Accept(disp);

                switch (se.ErrorCode)
                {
                    case ServerErrorCode.SESSION_DOES_NOT_EXIST:
                        return SESSION_NOT_EXISTS;
                    case ServerErrorCode.USER_DOES_NOT_EXISTS:
                        // An unknown SSO user is told access is denied under their name; with
                        // ordinary parameters a generic bad-credentials message avoids naming the
                        // user.
                        return isSso ? string.Format(ACCESS_DENIED, cp.UserName) : INCORRECT_LOGIN_PARAMS;
                    case ServerErrorCode.ACCESS_DENIED_USER_DISABLED:
                        return string.Format(INACTIVE_USER, cp.UserName);
                    case ServerErrorCode.INVALID_CLIENT_IP:
                        return CLIENT_IP_IS_INVALID;
                    case ServerErrorCode.UNKNOWN_ERROR:
                        // Treated like a bad server URL. For SSO it names the ticket server URL,
                        // unless the failure came from the ticket server itself.
                        return isSso && !isTicketError ? GetSsoMsg((SsoConnectionParameters)cp) : INVALID_NORSALIO_SERVER;
                    default:
                        // Other server codes pass the server's own message through.
                        return se.Message;
                }
            }

            private string GetSsoMsg(SsoConnectionParameters cp)
            {
                return string.Format(INVALID_NORSALIO_SERVER_TICKET, urlRegistry.GetUrlForTicketServer((SsoServerKey)cp.Server));
            }
        }

        class InvalidProtocolExceptionMsgProvider : IErrorMsgProvider
        {
            public string GetErrorMessage(Exception e, IConnectionParameters cp,
                bool isDefServer, bool isProxyConfigured, bool isTicketError)
            {
                // Returns a fixed template and ignores every argument.
                return OUTDATED_NORSALIO_SERVER;
            }
        }

        class InvalidOperationExceptionMsgProvider : IErrorMsgProvider
        {
            public string GetErrorMessage(Exception e, IConnectionParameters cp,
                bool isDefServer, bool isProxyConfigured, bool isTicketError)
            {
                return INVALID_OPERATION;
            }
        }

        class UriFormatExceptionMsgProvider : IErrorMsgProvider
        {
            public string GetErrorMessage(Exception e, IConnectionParameters cp,
                bool isDefServer, bool isProxyConfigured, bool isTicketError)
            {
                return INVALID_NORSALIO_SERVER;
            }
        }

        class InvalidTicketExceptionMsgProvider : IErrorMsgProvider
        {
            public string GetErrorMessage(Exception e, IConnectionParameters cp,
                bool isDefServer, bool isProxyConfigured, bool isTicketError)
            {
                // Names the user from the connection parameters in the access-denied message.
                return string.Format(ACCESS_DENIED, cp.UserName);
            }
        }

        class UserNotLoggedInExceptionMsgProvider : IErrorMsgProvider
        {
            public string GetErrorMessage(Exception e, IConnectionParameters cp,
                bool isDefServer, bool isProxyConfigured, bool isTicketError)
            {
                // Reached only when the exception has no inner exception, since DoFormat unwraps
                // it otherwise; the empty template stays empty through every later step.
                return string.Empty;
            }
        }

        /// <summary>
        /// Providers return raw templates with placeholders and &lt;ENTER&gt; markers still in
        /// place; the enclosing formatter resolves them afterwards.
        /// </summary>
        interface IErrorMsgProvider
        {
            string GetErrorMessage(Exception e, IConnectionParameters cp,
                bool isDefServer, bool isProxyConfigured, bool isTicketError);
        }

        //
        // End of .NET Exceptions to message substitution
        //
		#endregion
    }
}
