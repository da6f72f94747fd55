// Stand-in for the Outlook host: a folder's home page (its web view), which Outlook shows in the
// explorer in place of the folder's items. The managed control the page holds
// (<object classid="file.dll#Class">) is created as the browser creates it; the assembly is the
// one already loaded under that file name, else the file beside the page.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace OutlookHost
{
	public static class FolderPage
	{
		/// <summary>The page's control, or null when the page is missing or holds none.</summary>
		public static Control Open(string url)
		{
			if (string.IsNullOrEmpty(url) || !File.Exists(url)) return null;
			Match m = Regex.Match(File.ReadAllText(url), "classid=\"([^\"#]+)#([^\"]+)\"", RegexOptions.IgnoreCase);
			if (!m.Success) return null;
			string file = m.Groups[1].Value;
			Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic
					&& string.Equals(Path.GetFileName(a.Location), file, StringComparison.OrdinalIgnoreCase))
				?? Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(url), file));
			return (Control)Activator.CreateInstance(assembly.GetType(m.Groups[2].Value, true));
		}
	}
}
