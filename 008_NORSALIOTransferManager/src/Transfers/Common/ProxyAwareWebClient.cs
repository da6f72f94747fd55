using System;
using System.Net;
using NORSALIO.Config;

namespace NORSALIO.TransferManager.Transfers.Common
{
	/// <summary>
	/// Applies the proxy settings to a web client.
	/// </summary>
	public class ProxyAwareWebClient : IProxyAware
	{
		private readonly WebClient client;

		public ProxyAwareWebClient(WebClient client)
		{
			this.client = client;
		}

		public void UseDefaultProxy()
		{
			client.Proxy = WebRequest.GetSystemWebProxy();
			// The system proxy is used with the credentials of the user running the program.
			client.Proxy.Credentials = CredentialCache.DefaultCredentials;
		}

		public void UseDirectConnection()
		{
			// A null Proxy sends requests with no proxy at all.
			client.Proxy = null;
		}

		public void SetProxyParams(string address, int port, string username, string password)
		{
			// The port argument replaces any port given in the address.
			WebProxy proxy = new WebProxy(new UriBuilder(address) { Port = port }.Uri);
			// Only an empty user name leaves the proxy without credentials.
			if (username != "") proxy.Credentials = new NetworkCredential(username, password);
			client.Proxy = proxy;
		}
	}
}
