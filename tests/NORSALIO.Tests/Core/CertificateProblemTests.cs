using NORSALIO.WS.SSL;
using Xunit;

namespace NORSALIO.Tests.Core
{
    public class CertificateProblemTests
    {
        /// <summary>
        /// The problem code the framework hands the certificate policy is Windows' CERT_E_* code;
        /// the Security Alert describes it by that code (0x800B010B is TRUST_E_FAIL, no revocation).
        /// </summary>
        [Fact]
        public void WindowsCertificateCodesGetTheirOwnDescriptions()
        {
            NORSALIOCertificatePolicy policy = new NORSALIOCertificatePolicy();
            Assert.Contains("revoked", policy.GetProblemDescription((CertificateProblemId)unchecked((int)0x800B010C)));
            Assert.Contains("have not\r\n     chosen to trust", policy.GetProblemDescription((CertificateProblemId)unchecked((int)0x800B0112)));
            Assert.Contains("CN name", policy.GetProblemDescription((CertificateProblemId)unchecked((int)0x800B010F)));
            Assert.Null(policy.GetProblemDescription((CertificateProblemId)unchecked((int)0x800B010B)));
        }
    }
}
