/*
 * Callback notified, with no arguments, that the server has changed.
 */
namespace NORSALIO.TransferManager.Distribution.Processing
{
	public interface IServerChangeListener
	{
		void ServerChanged();
	}
}
