using System;
using System.Windows.Forms;
using NORSALIO.Common;

namespace NORSALIO.WS.SSL
{
	public class SslErrorDialog: ISslErrorDialog
	{
		private const string MESSAGE = "Information you exchange with THRU server cannot be viewed or\r\n" +
			"changed by others. However, there is a problem with the server's\r\n" +
			"security certificate.\r\n" +
			"\r\n" +
			"Details:\r\n" +
			"    {0}\r\n" +
			"\r\n" +
			"Certificate information:\r\n" +
			"    Issued By: {1}\r\n" +
			"    Validity: valid from {2} to {3}\r\n" +
			"    Issued To: {4}\r\n" +
			"\r\n" +
			"Do you want to proceed?";

		/// <summary>
		/// Shows the modal SSL error dialog and returns the user's choice.
		/// </summary>
		public DialogResult ShowDialog(CertificateProblem cp)
		{
			string message = string.Format(MESSAGE, new object[]{cp.Description,
																  GetCn(cp.CertIssuer), 
																  StripTime(cp.CertEffectiveDateString),
																  StripTime(cp.CertExpirationDateString),
																  GetCn(cp.CertName) } );
			return Show.Confirm(message, "Security Alert", MessageBoxIcon.Warning);
		}

		private string GetCn(string cn)
		{
			// Takes the text after "CN=" up to the next comma, or to the end; e.g. "CN=host,
			// O=Org" gives "host". A name with no "CN=" is returned whole.
			int cnStart = cn.IndexOf("CN=");
			if (cnStart == -1)
				return cn;
			int commaInd = cn.IndexOf(",", cnStart);
			return cn.Substring(cnStart + 3, commaInd == -1 ? cn.Length - cnStart  - 3: commaInd - cnStart - 3);
		}

		/// <summary>
		/// Shows only the date part; when the string will not parse, falls back to the text before
		/// the first space, e.g. "1/2/2020 10:00:00" gives "1/2/2020".
		/// </summary>
		private string StripTime( string date )
		{
			try
			{
				DateTime dt = DateTime.Parse(date);
				return dt.ToString("d");
			}
			catch ( System.FormatException )
			{
				string[] arr = date.Split( new char[] {' '} );
				return arr[0];
			}

		}
	}
}
