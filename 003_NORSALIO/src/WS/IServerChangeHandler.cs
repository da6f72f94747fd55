/*
 * A single callback that receives a ServerChangedException so it can react to a server change.
 */
namespace NORSALIO.WS
{
	public interface IServerChangeHandler
	{
		void HandleServerChange(ServerChangedException e);
	}
}
