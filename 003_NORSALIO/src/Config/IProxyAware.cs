namespace NORSALIO.Config {
    /// <summary>
    /// Something that talks over HTTP and can be told which proxy to use (see ProxySettings).
    /// </summary>
    public interface IProxyAware {
        void UseDefaultProxy();

        void UseDirectConnection();

        void SetProxyParams(string address, int port, string username, string password);
    }
}
