using System;
using log4net;

using NORSALIO.Common.Utils;

namespace NORSALIO.Common.BugReport
{
	public static class MailSenderUtils
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(MailSenderUtils));

		/// <summary>
		/// All three mail parts must be non-null.
		/// </summary>
		public static void CheckParameters(string emailAddress, string emailSubject, string emailBody)
		{
			NORSALIOAssert.NotNull(emailAddress, "emailAddress");
			NORSALIOAssert.NotNull(emailSubject, "emailSubject");
			NORSALIOAssert.NotNull(emailBody	 , "emailBody"	);
		}

		/// <summary>
		/// Null input returns null.
		/// </summary>
		public static string Encode(string message)
		{
			if (message == null) return null;

			string res = message.Replace("®", "%AE");	// '®' font is not displayed correctly
			res = System.Web.HttpUtility.UrlPathEncode(res);
			res = res.Replace("\n", "%0a");	// UrlPathEncode does not encode new line characters correctly (all \n are converted to '&nbsp;' and the rest of the string is truncated)
			return res;
		}
	}
}
