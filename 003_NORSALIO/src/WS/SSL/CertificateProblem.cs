/*
 * Captures a certificate problem for display: a description plus the certificate's issuer, name,
 * validity dates and hash as strings, all read once in the constructor.
 */
using System.Security.Cryptography.X509Certificates;

namespace NORSALIO.WS.SSL
{
	public class CertificateProblem
	{
		public string Description
		{
			get { return description; }
		}

		public string CertIssuer
		{
			get { return certIssuer; }
		}

		public string CertName
		{
			get { return certName; }
		}

		public string CertEffectiveDateString
		{
			get { return certEffectiveDateString; }
		}

		public string CertExpirationDateString
		{
			get { return certExpirationDateString; }
		}

		public string CertHashString
		{
			get { return certHashString; }
		}

		/// <summary>
		/// These start empty so the getters return "" rather than null when no certificate is
		/// given.
		/// </summary>
		private string certIssuer = "";
		private string certName = "";
		private string certEffectiveDateString = "";
		private string certExpirationDateString = "";
		private string certHashString = "";
		string description;

		public CertificateProblem(string description, X509Certificate certificate)
		{
			this.description = description;
			// A null certificate keeps only the description.
			if (certificate != null)
			{
				certIssuer = certificate.Issuer;
				certName = certificate.GetName();
				certEffectiveDateString = certificate.GetEffectiveDateString();
				certExpirationDateString = certificate.GetExpirationDateString();
				// This hash string is what NORSALIOCertificatePolicy.AcceptCertificate records as
				// accepted for the host.
				certHashString = certificate.GetCertHashString();
			}
		}
	}
}
