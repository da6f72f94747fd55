/*
 * Checks that BaseServerException.DeclaredErrorType maps error code 111 to its exception type and
 * falls back to UnknownServerException for a code like -42.
 */
using NORSALIO.WS.Exceptions.ServerExceptions;
using Xunit;

namespace NORSALIO.Tests.Core
{
    public class ServerExceptionTests
    {
        [Fact]
        public void EachServerErrorCodeNamesItsExceptionType()
        {
            Assert.Equal(typeof(DistributionNotExistsServerException), BaseServerException.DeclaredErrorType(111));
            Assert.Equal(typeof(UnknownServerException), BaseServerException.DeclaredErrorType(-42));
        }
    }
}
