using System;
using System.ComponentModel;
using System.Windows.Forms;
using NORSALIO.Common.Utils;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.WS.SSL
{
	/// <summary>
	/// Performs certificate validation and shows SSL error dialog when need.
	/// </summary>
	public class CertificateValidator: ICertificateValidator
	{
		private ISslCertRegistry sslCertRegistry;
		private ISslErrorDialogFactory sslDlgFactory;
		private ISynchronizeInvoke invoker;

		public CertificateValidator(ISslCertRegistry sslCertRegistry, ISslErrorDialogFactory sslDlgFactory, ISynchronizeInvoke invoker)
		{
			this.sslCertRegistry = sslCertRegistry;
			this.sslDlgFactory = sslDlgFactory;
			this.invoker = invoker;
		}

		/// <summary>
		/// Asks the user to confirm the server certificate.
		/// </summary>
		/// <returns> Always returns true. Throws exception if user rejects cert. </returns>
		private bool ConfirmAcceptCertificate(CertificateProblem problem)
		{
			ISslErrorDialog dlg = sslDlgFactory.CreateDialog();
			DialogResult result = dlg.ShowDialog(problem);
			if (result == DialogResult.No)
			{
				throw new UnconfirmedCertificateException("Could not establish connection " +
					"with the trusted domain.");
			}
			return true;
		}

		/// <summary>
		/// Only a problem already queued for the host by the certificate policy triggers the
		/// dialog; with no queued problem this returns without asking.
		/// </summary>
		public void ValidateCertificate(string url)
		{
			string host = new Uri(url).Host;
			CertificateProblem problem = sslCertRegistry.GetCertificateProblem(host);
			if (problem != null)
			{
				// The dialog is marshalled through the invoker so it runs on the thread that owns
				// the UI, whichever thread called this.
				bool accepted = Call.Using(invoker).Converter<bool, CertificateProblem>(ConfirmAcceptCertificate, problem);
				// A rejection throws from ConfirmAcceptCertificate, so accepted is only ever true
				// here and the exception reaches the caller of ValidateCertificate.
				if (accepted)
				{
					sslCertRegistry.AcceptCertificate(host);
				}
			}
		}
	}
}
