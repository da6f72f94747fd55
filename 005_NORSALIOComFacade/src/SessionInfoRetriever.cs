/*
 * Builds a label for the logged-in session from a web service that is created once, in the
 * constructor, for the given server key.
 */
using NORSALIO.Config;
using NORSALIO.WS;
using NORSALIO.Common.Utils;

namespace NORSALIO.ComFacade {
	/// <summary>
	/// Retrieves a user name and url after login.
	/// </summary>
	public class SessionInfoRetriever : ISessionInfoRetriever {
		private readonly IFTHWebService webService;
		private readonly ICPRegistry cpRegistry;
		
		public SessionInfoRetriever(IFTHWebServiceFactory serviceFactory, ICPRegistry cpRegistry, IServerKey serverKey) {
			NORSALIOAssert.NotNull(serviceFactory, "serviceFactory");
			webService = serviceFactory.CreateWebService(serverKey);
			this.cpRegistry = cpRegistry;
		}

		/// <summary>
		/// Returns "full name / server", just the server name when the full name is empty, or an
		/// empty string when no server name is found; a single sign-on server key adds a "Thru
		/// Server " prefix. On ServerChangedException the previous label is returned unchanged.
		/// </summary>
		public string GetUserNameAndServerURL(string previous) {
			try {
				NORSALIOSessionData sessionInfo = webService.GetSessionData();
				IServerKey serverKey = cpRegistry.GetActualServer(webService.Server);
				string serverName = WsUrlUtils.GetServerName(serverKey.ToString());
				if (serverKey is SsoServerKey) serverName = "Thru Server " + serverName;

				if (serverName != null && serverName != "") {
					string fullUserName = webService.GetUser(sessionInfo.UserID).FullName;
					if (fullUserName != null && fullUserName != "") {
						return fullUserName + " / " + serverName;
					}
					return serverName;
				}
				return "";
				
			} catch (ServerChangedException) {
				return previous;
			}
		}
	}
}
