using NORSALIO.WS.Exceptions.ServerExceptions;
using Xunit;

namespace NORSALIO.Tests.Core
{
    public class ServerExceptionTests
    {
        [Fact]
        public void EachServerErrorCodeNamesItsExceptionType()
        {
            // The constructor checks (in debug builds) that the code declares this very type.
            BaseServerException e = new DistributionNotExistsServerException("", 111, null);
            Assert.Equal(typeof(DistributionNotExistsServerException), BaseServerException.DeclaredErrorType(111));
            Assert.Equal(typeof(UnknownServerException), BaseServerException.DeclaredErrorType(-42));
        }
    }
}
