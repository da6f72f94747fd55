/*
 * A server change handler that ignores every reported server change.
 */
namespace NORSALIO.WS
{
public class DummyServerChangeHandler : IServerChangeHandler
{
    public void HandleServerChange(ServerChangedException e)
    {}
}

}   // namespace NORSALIO.WS
