/*
 * String helpers that build service URLs from a server base URL, reduce a URL to a lowercase
 * server name, or strip trailing slashes.
 */
using System;
using System.Collections.Generic;

using System.Text.RegularExpressions;

namespace NORSALIO.WS {

	public class WsUrlUtils {
		
		private const string WS_POSTFIX = "WS3/NORSALIOService.asmx";
		private const string TICKET_POSTFIX = "TicketService.asmx";
		
		private static List<string> schemas = NORSALIO.Common.CollectionUtils.New.List<string>(new string[] { "http://", "https://"});
		/// <summary>
		/// The lazy group stops before an optional slash followed by the service path or by the
		/// end: "Host/WS3/NORSALIOService.asmx" gives "Host" and "host/app/" gives "host/app".
		/// </summary>
		private static Regex serverRegex = new Regex("(.+?)/?(/" + WS_POSTFIX + "|$)");
		private const string PASSWORD_RENEWAL_QUERY = "UserPasswordRenewal.aspx?userName={0}";

		public static string CombineUrl(string url, string postfix) {
			return url + (url.EndsWith("/") ? "" : "/") + postfix;
		}
		
		public static string GetPasswordRenewalQuery(string serverUrl, string userName) {
			string unformatted = CombineUrl(serverUrl, PASSWORD_RENEWAL_QUERY);
			return string.Format(unformatted , userName);
		}
		
		public static string GetWsUrl(string serverUrl) {
			return CombineUrl(serverUrl, WS_POSTFIX);
		}
		
		public static string GetTicketWsUrl(string serverUrl) {
			return CombineUrl(serverUrl, TICKET_POSTFIX);
		}
		
		public static string StripLastSlash(string url) {
			return url.EndsWith("/") ? url.Substring(0, url.Length - 1) : url;
		}
		
		public static string GetServerName(string url) {
			Match m = serverRegex.Match(TrimSchema(url));
			if (!m.Success) return "";
			return m.Result("$1").ToLower();
		}
		
		private static string TrimSchema(string url) {
			foreach (string schema in schemas) {
				if (url.StartsWith(schema)) {
					return url.Remove(0, schema.Length);
				}
			}
			return url;
		}
		
		public static string TrimEndSlashes(string url) {
			if(Common.CollectionUtils.Is.NullOrEmpty(url)) return "";
			foreach (string schema in schemas) {
				if (url.ToLower().Equals(schema)) {
					return url;
				}
			}
			return Regex.Replace(url, "[/]+$", "");
		}
	}
}
