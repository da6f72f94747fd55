namespace NORSALIO.WS.Login
{

    /// <summary>
    /// Summary description for ILoginUtils.
    /// </summary>
    public interface ILoginUtils : ILoginService
    {
        /// <summary>
        /// Builds connection parameters that carry an existing session.
        /// </summary>
        CPWithSession GetNewCP( IServerKey server, ISession session );

    }
}
