using NORSALIO.Common.Utils;

namespace NORSALIO.WS
{
	/// <summary>
	/// Connection parameters of each known server, and which one is the default.
	/// </summary>
	public interface ICPRegistry
	{
		event BinaryAction<IConnectionParameters, IConnectionParameters> CPChanged;

		event BinaryAction<IConnectionParameters, IConnectionParameters> DefaultCPChanged;

		IServerKey GetActualServer(IServerKey serverKey);

		bool IsDefault(IServerKey server);

		IConnectionParameters GetDefaultCP();

		IConnectionParameters GetConnectionParameters(IServerKey key);

		void UpdateConnectionParameters(IServerKey serverKey, IConnectionParameters newParams);

		void ReloadFromStore();
	}

	/// <summary>
	/// Tells when the default server's connection parameters change.
	/// </summary>
	public interface ICPChangeListener
	{
		event BinaryAction<IConnectionParameters, IConnectionParameters> DefaultCPChanged;
	}

	/// <summary>
	/// Where the connection parameters are kept between runs.
	/// </summary>
	public interface ICPStore
	{
		void SaveConnectionParams(ConnectionParameters cp, bool isDefault);

		System.Collections.Generic.IList<ConnectionParameters> ReadConnectionParams();

		IServerKey ReadDefaultServer();
	}

	/// <summary>
	/// The server each ticket server has sent its users to.
	/// </summary>
	public interface IThruServerUrlRegistry
	{
		void UpdateTicketForServer(string serverUrl, NORSALIO.Ticket.NORSALIOTicketData ticket);

		string GetUrlForTicketServer(SsoServerKey server);

		SsoServerKey GetActualTicketServer(SsoServerKey server);
	}
}
