
/*
 * Pairs a set of connection parameters with session data; both are set only in the constructor and
 * read back through getter-only properties.
 */
namespace NORSALIO.WS.Login
{
    public class CPWithSession
    {
        IConnectionParameters cp;
        NORSALIOSessionData data;

        public IConnectionParameters ConnectionParameters { get { return cp; } }
        public NORSALIOSessionData SessionData { get { return data; } }

        public CPWithSession(IConnectionParameters cp, NORSALIOSessionData data)
        {
            this.cp = cp;
            this.data = data;
        }
    }
}
