/*
 * Checks EmailValidator.IsValid: surrounding spaces and mixed case pass, while a domain without a
 * top-level label or a user part with a space fails.
 */
using NORSALIO.Distribution;
using Xunit;

namespace NORSALIO.Tests.Distribution
{
    public class EmailValidatorTests
    {
        [Fact]
        public void RecipientAddressNeedsUserDomainAndTopLevelLabel()
        {
            Assert.True(EmailValidator.IsValid(" John.Doe@Mail.Example.com "));
            Assert.False(EmailValidator.IsValid("john.doe@example"));
            Assert.False(EmailValidator.IsValid("john doe@example.com"));
        }
    }
}
