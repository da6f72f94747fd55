using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.Core
{
    public class ServerKeyTests
    {
        /// <summary>
        /// Keys are kept as text (registry, saved distributions): a serialized key comes back
        /// equal, a plain host name of older versions becomes a password server's key, nothing
        /// means the default server.
        /// </summary>
        [Fact]
        public void StoredServerKeysReadBack()
        {
            IServerKey sso = SsoServerKey.ForTest("http://tickets.example.org/", "https://files.example.org/");
            Assert.Equal(sso, ServerKeys.Deserialize(ServerKeys.Serialize(sso)));
            IServerKey server = new ServerKey(new ConnectionParameters("files.example.org", "alice", "secret"));
            Assert.Equal(server, ServerKeys.Deserialize(ServerKeys.Serialize(server)));
            Assert.Equal(server, ServerKeys.Deserialize("files.example.org"));
            Assert.True(ServerKeys.Deserialize("").IsDefault);
        }
    }
}
