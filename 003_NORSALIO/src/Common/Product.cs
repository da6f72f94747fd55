/*
 * Supplies fixed product and add-in names, the add-in host code, a message for a damaged
 * installation, and a version string read from the assembly that contains this class.
 */
using System.Security.Cryptography;
using System.Reflection;
using System.Windows.Forms;

namespace NORSALIO.Common
{
	public static class Product
	{
		public static string Name
		{
			get { return "Thru Desktop Edition"; }
		}
		
		public static string AddinName
		{
			get { return "Thru Desktop Plug-In for Microsoft Outlook"; }
		}
		
		public static ProductAddinHosts AddinhostCode
		{
			get { return ProductAddinHosts.THRU_OUTLOOK; }
		}
		
		public static string InstallationCorrupted(string error)
		{
			return error + "\n" + Name + " installation may have been corrupted.\n\nPlease contact your administrator for more information.";
		}
		
		public static string Version
		{
			get
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				System.Version version = executingAssembly.GetName().Version;
				return string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
			}
		}
	}
}
