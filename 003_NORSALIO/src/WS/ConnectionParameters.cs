/*
 * Holds a server url, user name and password for password-based login, and makes sure the url
 * carries a scheme. Equality and hashing go through the derived web-service url. Server,
 * ServerChanged and the visitor Accept let registries key on these parameters and dispatch on
 * their type.
 */
using System.Text.RegularExpressions;
using NORSALIO.Common;
using Is = NORSALIO.Common.CollectionUtils.Is;

namespace NORSALIO.WS
{
	public class ConnectionParameters: IConnectionParameters
	{
		static Regex schemeRegex = new Regex("([http|https]://).*");
		private string connectionUrl;
		private string userName;
		private string password;
		/// <summary>
		/// Declared after schemeRegex because static fields initialize in text order, and the
		/// constructor's SetupUrl calls schemeRegex.IsMatch even for an empty url.
		/// </summary>
		static ConnectionParameters empty = new ConnectionParameters("", "", "");

		public ConnectionParameters(string url, string userName, string password)
		{
			SetupUrl(url);
			this.userName = userName;
			this.password = password;
		}

		private void SetupUrl(string value)
		{
			value = value.Trim();
			if (!schemeRegex.IsMatch( value ) && value != "")
				connectionUrl = "https://" + value;
			else
				connectionUrl = value;
		}

		public string ConnectionUrl
		{
			get { return connectionUrl; }
		}

		public string UserName
		{
			get { return userName; }
		}

		public string Password
		{
			get { return password; }
		}

		public bool LoginDataChanged(IConnectionParameters oldParams)
		{
			// Parameters of any other type, such as SSO ones, count as changed.
			ConnectionParameters oldCp = oldParams as ConnectionParameters;
			if (oldCp == null)
			{
				return true;
			}
			else
				return IsLoginOrServerChanged(oldCp);
		}

		public string WebServiceUrl
		{
			get { return WsUrlUtils.GetWsUrl(connectionUrl); }
		}

		public bool HasEmptyFields()
		{
			return Is.NullOrEmpty(ConnectionUrl) ||
				Is.NullOrEmpty(Password) ||
				Is.NullOrEmpty(UserName);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is ConnectionParameters))
				return false;

			ConnectionParameters cp = (ConnectionParameters)obj;
			return WebServiceUrl.Equals(cp.WebServiceUrl)
				&& userName.Equals(cp.userName)
				&& password.Equals(cp.Password);
		}

		public bool ServerChanged(IConnectionParameters cp)
		{
			ConnectionParameters oldCp = cp as ConnectionParameters;
			if (oldCp == null)
				return true;
			else			
				return !new ServerKey(this).Equals(new ServerKey(oldCp));
		}

		/// <summary>
		/// Hashes only WebServiceUrl, which Equals also compares, so equal instances get equal
		/// hashes.
		/// </summary>
		public override int GetHashCode()
		{
			return WebServiceUrl.GetHashCode();
		}

		public static ConnectionParameters Empty
		{
			get { return empty;  }
		}

		/// <summary> Returns a ConnectionParameter instance based on server url key. </summary>
		public static ConnectionParameters FromServerKey(ServerKey serverKey)
		{
			return new ConnectionParameters(serverKey.ToString(), "", "");
		}

		/// <summary>
		/// Password is not compared, so a change to the password alone returns false.
		/// </summary>
		public bool IsLoginOrServerChanged(ConnectionParameters cp)
		{
			return (ConnectionUrl != cp.ConnectionUrl ||
				UserName != cp.UserName);
		}

		public void Accept(IConnectionParametersVisitor visitor)
		{
			visitor.Visit(this);
		}

		public IServerKey Server
		{
			get { return new ServerKey(this); }
		}
	}
}
