/*
 * Finds the add-in host executable and the product installation path in the Windows registry. The
 * parameterless GetAddinHostExePath maps Product.AddinhostCode to a COM ProgID and passes it to
 * the string overload. That overload resolves the ProgID under ClassesRoot through its CLSID to
 * the LocalServer32 default value; when that gives null, it combines the Path and Name values of a
 * fixed LocalMachine key. Failures in either lookup become null.
 */
using System;
using NORSALIO.Common;
using Microsoft.Win32;

namespace NORSALIO.Common {
	/// <summary>
	/// Summary description for PathUtil.
	/// </summary>
	public static class PathUtil {
		public const string OUTLOOK_ADDIN_NAME = "Outlook.Application";
		public const string LOTUS_ADDIN_NAME = "Notes.Link";
		public const string LOTUS_TEMPLATE_DATABASE_NAME = "thru.ntf";
		public const string LOTUS_THRU_DB_NAME = "thru.nsf";
        
        public static string GetAddinHostExePath() {
			string addinName = null;
			// Any other host code leaves addinName null, so null is returned without reading the
			// registry.
			switch (Product.AddinhostCode) {
				case ProductAddinHosts.THRU_OUTLOOK:
					addinName = OUTLOOK_ADDIN_NAME;
					break;
				case ProductAddinHosts.THRU_LOTUS_NOTES:
					addinName = LOTUS_ADDIN_NAME;
					break;
			}
			return addinName != null ? GetAddinHostExePath(addinName) : null;
		}

		public static string GetAddinHostExePath(string hostName) {
			string exePath = GetAddinHostExePathFromCR(hostName);
			if (exePath == null)
				exePath = GetAddinHostExePathFromLM(hostName);
			return exePath;
		}
		
		#region Outlook & Lotus
		
		private static string GetAddinHostExePathFromCR(string hostName) {
			try {
				// A missing key makes OpenSubKey return null, so the following GetValue throws and
				// the catch turns that into a null result.
				using(RegistryKey clsidKey = Registry.ClassesRoot.OpenSubKey(hostName + @"\CLSID")) {
					string guidUrl = (string)clsidKey.GetValue(null);
					using(RegistryKey localServerKey = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + guidUrl + @"\LocalServer32")) {
						return (string)localServerKey.GetValue(null);
					}
				}
			}catch (Exception) { }
			return null;
		}

		private static string GetAddinHostExePathFromLM(string addinName) {
			try {
				using(RegistryKey lotusNotesRoot = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Lotus\Notes")) {
					string installationDir = (string)lotusNotesRoot.GetValue("Path");
					string notesLinkExe = (string)lotusNotesRoot.GetValue("Name");
					return System.IO.Path.Combine(installationDir, notesLinkExe);
				}
			}catch (Exception) { }
			return null;
		}
		#endregion

		/// <summary>
		/// Returns path where am products was installed
		/// </summary>
		public static string InstallationPath() {
			return storage.GetGlobalParam(new AppParam(@"Software\THRU\Client", "InstallationPath"), "");
		}

		private static IAppConfigStorage storage = new RegistryAppConfigStorage();
        #region Lotus

		/// <summary>
		/// Returns installation catalog of Lotus Notes
		/// </summary>
		public static string LotusInstallDir() {
			// Exceptions from this lookup are not caught here and reach the caller.
			return (string)Registry.LocalMachine.OpenSubKey(@"Software\Lotus\Notes", false).GetValue("Path");
		}
		#endregion		
    }
}
