/*
 * Decides whether SSL certificates pass and remembers which ones the user accepted. A certificate
 * with a problem, on a host with no waiting problem and no accepted hash, is queued in
 * WaitingCerts and rejected. CertificateValidator later finds that queued problem, asks the user
 * and calls AcceptCertificate, which moves the certificate's hash into ServerCerts for that host.
 * Later requests with the same certificate then pass through IsAccepted. Both maps are
 * synchronized hashtables, and each access is also locked on SyncRoot.
 */
using System.Collections;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.WS.SSL
{
	/// <summary>
	/// Implements generated proxies certificate policy: valid certificates and certificates
	/// accepted by user pass, others are queued as problems awaiting user confirmation.
	/// </summary>
	public class NORSALIOCertificatePolicy: ICertificatePolicy, ISslCertRegistry
	{
		/// <summary>
		/// Keeps a list of servers, whose certificates were accepted by user.
		/// </summary>
		IDictionary ServerCerts = Hashtable.Synchronized(new Hashtable());

		/// <summary>
		/// Keeps a list of servers, whose certificates are in problem and awaits resolution.
		/// </summary>
		IDictionary WaitingCerts = Hashtable.Synchronized(new Hashtable());

		/// <summary>
		/// Maps each problem id to the text shown in the SSL error dialog; filled once by the
		/// static constructor and only read afterwards.
		/// </summary>
		private static IDictionary ProblemDescriptions;

		static NORSALIOCertificatePolicy()
		{
			ProblemDescriptions = new Hashtable();

			ProblemDescriptions.Add(CertificateProblemId.CertVALID, "Certificate is valid");
			ProblemDescriptions.Add(CertificateProblemId.CertCHAINING, "A chain of certs didn't chain as they should in a \r\n    certain application of chaining.");
			ProblemDescriptions.Add(CertificateProblemId.CertCN_NO_MATCH, "The certificate's CN name does not match the passed value.");
			ProblemDescriptions.Add(CertificateProblemId.CertCRITICAL, "An extension of unknown type that is labeled 'critical'\r\n    is present in a certificate.");
			ProblemDescriptions.Add(CertificateProblemId.CertEXPIRED, "A required certificate is not within its validity period.");
			ProblemDescriptions.Add(CertificateProblemId.CertISSUERCHAINING, "A parent of a given certificate in fact did not\r\n   issue that child certificate.");
			ProblemDescriptions.Add(CertificateProblemId.CertMALFORMED, "A certificate is missing or has an empty value for an\r\n    important field, such as a subject or issuer name.");
			ProblemDescriptions.Add(CertificateProblemId.CertPATHLENCONST, "A path length constraint in the certification chain has\r\n    been violated.");
			ProblemDescriptions.Add(CertificateProblemId.CertPURPOSE, "A certificate is being used for a purpose other than that for\r\n    which it is permitted.");
			ProblemDescriptions.Add(CertificateProblemId.CertREVOCATION_FAILURE, "The revocation process could not continue -\r\n    the certificate(s) could not be checked.");
			ProblemDescriptions.Add(CertificateProblemId.CertREVOKED, "A certificate was explicitly revoked by its issuer.");
			ProblemDescriptions.Add(CertificateProblemId.CertROLE, "A certificate that can only be used as an end-entity is being used\r\n    as a CA or vice versa.");
			ProblemDescriptions.Add(CertificateProblemId.CertUNTRUSTEDCA, "The security certificate was issued by a company you have not\r\n     chosen to trust.");
			ProblemDescriptions.Add(CertificateProblemId.CertUNTRUSTEDROOT, "A certification chain processed correctly, but terminated in a\r\n    root certificate which isn't trusted by the trust provider.");
			ProblemDescriptions.Add(CertificateProblemId.CertUNTRUSTEDTESTROOT, "The root certificate is a testing certificate and the policy\r\n    settings disallow test certificates.");
			ProblemDescriptions.Add(CertificateProblemId.CertVALIDITYPERIODNESTING, 
				"The validity periods of the certification chain do not nest correctly.");
			ProblemDescriptions.Add(CertificateProblemId.CertWRONG_USAGE, "The certificate is not valid for the requested usage.");
		}

		/// <summary>
		/// Called for each request with the validation problem code; returning true lets the
		/// connection proceed.
		/// </summary>
		public bool CheckValidationResult(ServicePoint srvPoint, 
			X509Certificate certificate, WebRequest request, int problem)
		{
			if (problem == (int)CertificateProblemId.CertVALID)
				return true;

			string host = request.RequestUri.Host;
			CertificateProblem cert = GetCertificateProblem(host);
			// While a problem for this host is still waiting, every request to it is refused
			// without queueing again, so the waiting entry stays the one the user will see.
			if (cert == null)
			{
				// Acceptance is per host and certificate hash, so a host whose certificate changed
				// after acceptance is not accepted and gets a new problem queued.
				bool accepted = IsAccepted(host, certificate);
				if (!accepted) 
				{
					// The first rejection for a host stores its description and certificate
					// details; an id with no text gives a null description.
					AddToProblemQueue(host, new CertificateProblem(GetProblemDescription((CertificateProblemId)problem), certificate));
				}
			
				return accepted;
			}
			else
			{
				return false;
			}
		}

		public string GetProblemDescription(CertificateProblemId problem)
		{
			return (string)ProblemDescriptions[problem];
		}

		public void AddToProblemQueue(string server, CertificateProblem certificate)
		{		
			// Hashtable.Add throws if the host already has a waiting problem.
			lock (WaitingCerts.SyncRoot)
			{			
				WaitingCerts.Add(server, certificate);
			}
		}

		public CertificateProblem GetCertificateProblem(string server)
		{
			lock (WaitingCerts.SyncRoot)
			{
				// Returns null when the host has nothing waiting, which callers treat as no
				// problem.
				return (CertificateProblem)WaitingCerts[server];			
			}
		}

		public void RemoveFromProblemQueue(string server)
		{
			lock (WaitingCerts.SyncRoot)
			{			
				WaitingCerts.Remove(server);
			}
		}

		private bool IsAccepted(string server, object certificate)
		{
			lock (ServerCerts.SyncRoot)
			{
				// ServerCerts maps a host to its own hashtable from accepted hash strings to true.
				IDictionary certCache = (IDictionary)ServerCerts[server];
				if (certCache == null) 
					return false;
                X509Certificate cert = (X509Certificate) certificate;
								
				// An unknown hash gives null, so the null check comes before the cast to bool.
				return certCache[cert.GetCertHashString()] != null && (bool)certCache[cert.GetCertHashString()];
			}
		}

		/// <summary>
		/// Moves server certificate from waiting state into accepted state.
		/// </summary>
		public void AcceptCertificate(string server)
		{
			// Does nothing unless a problem is waiting for the host; the accepted hash is the one
			// captured when the problem was queued.
			CertificateProblem problem = GetCertificateProblem(server);
			if (problem != null)
			{
				RemoveFromProblemQueue(server);

				lock (ServerCerts.SyncRoot)
				{
					IDictionary certCache = (IDictionary)ServerCerts[server];
					if (certCache == null)
					{
						// The first acceptance for a host creates its hash table.
						certCache = new Hashtable();
						ServerCerts.Add(server, certCache);
					}
					// Add would throw on an existing key, so a known hash is overwritten instead.
					if (certCache[problem.CertHashString] == null)
						certCache.Add(problem.CertHashString, true);
					else
						certCache[problem.CertHashString] = true;
				}
			}
		}
	}
}
