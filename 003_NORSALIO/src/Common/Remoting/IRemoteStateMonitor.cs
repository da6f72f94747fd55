namespace NORSALIO.Common.Remoting
{
    /// <summary>
    /// Asked through remoting whether a started program is ready.
    /// </summary>
    public interface IRemoteStateMonitor
    {
        bool Ready();
    }
}
