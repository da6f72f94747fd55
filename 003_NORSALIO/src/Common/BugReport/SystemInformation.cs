/*
 * Produces text fragments for a report: the Windows version, the installed Outlook version and the
 * loaded Outlook COM add-ins. Each fragment ends with a newline so callers can concatenate them.
 */
using System;
using System.Diagnostics;

namespace NORSALIO.Common.BugReport
{
    public class SystemInformation
    {
        public String GetWindowsVersion()
        {
            OperatingSystem os = Environment.OSVersion;

            return "Windows: " + os.VersionString + "\n";
        }

        public String GetOutlookVersionFromExecutable()
        {
            string appProgId = "Outlook.Application\\CLSID";
            string notRegistred = "Outlook: Not installed\n";
            // Finds Outlook's executable in two registry steps: the default value under
            // Outlook.Application\CLSID gives a class id, and the default value of
            // CLSID\<id>\LocalServer32 gives the path whose ProductVersion is reported.
            using (Microsoft.Win32.RegistryKey classId = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(appProgId))
            {
                // The same not-installed line is returned when either key is missing or the path
                // is empty.
                if(classId == null) return notRegistred;

                string clsId = (string)classId.GetValue(null);
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID\" + clsId + @"\LocalServer32"))
                {
                    if(key == null)
                    {
                        return notRegistred;
                    }

                    string pathKeyValue = (string) key.GetValue(null);
                    if (pathKeyValue != null && pathKeyValue != "")
                    {
                        FileVersionInfo fv = FileVersionInfo.GetVersionInfo(pathKeyValue);
                        string version = fv.ProductVersion;
                        return "Outlook: " + version + "\n";
                    }
                    return notRegistred;
                }
            }
        }

        /// <summary>
        /// The version line of the add-in host's executable: this product's host (Product.AddinhostCode)
        /// is Outlook.
        /// </summary>
        public String GetAddinHostVersionFromExecutable()
        {
            return GetOutlookVersionFromExecutable();
        }

        public string GetOutlookPlugins(Microsoft.Office.Interop.Outlook.Application app)
        {
            string outlookPlugins = "Installed Outlook plug-ins: \n\n";

            Microsoft.Office.Core.COMAddIns plugins = (app).COMAddIns;
            // Each COM object is held in a using block built by Platform.Com.Object and disposed
            // when that block ends.
            using (NORSALIO.Platform.Com.Object(plugins))
            {
                foreach (Microsoft.Office.Core.COMAddIn plugin in plugins)
                {
                    using (NORSALIO.Platform.Com.Object(plugin))
                    {
                        // Each add-in adds its description, an ON or OFF status from Connect, its
                        // ProgId and Guid, and a blank line.
                        outlookPlugins += plugin.Description + "\n";
                        outlookPlugins += "    Status: ";
                        if (plugin.Connect == true)
                            outlookPlugins += "ON\n";
                        else
                            outlookPlugins += "OFF\n";
                        outlookPlugins += "    Prog ID: " + plugin.ProgId + "\n";
                        outlookPlugins += "    Guid: " + plugin.Guid + "\n";
                        outlookPlugins += "\n";
                    }
                }
            }

            return outlookPlugins;
        }
    }
}
