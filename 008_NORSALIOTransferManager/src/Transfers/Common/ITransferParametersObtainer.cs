/*
 * Gives the server URL and session GUID for a server key, and the overwrite setting.
 */
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Common
{
	public interface ITransferParametersObtainer
	{
		string GetServerUrl(IServerKey server);

		System.Guid GetSessionGuid(IServerKey server);

		bool OverrideExistingItems { get; }
	}
}
