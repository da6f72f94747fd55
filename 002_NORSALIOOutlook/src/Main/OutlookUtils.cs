/*
 * Detects the running Outlook version from the major number in Application.Version and maps it to
 * an OLVersion value. Callers can read that value, get back its "NN.0" string, or run code only
 * for chosen versions.
 */
using System.Collections.Generic;

namespace NORSALIO.Outlook.Main
{
    /// <summary> Helper class for different Outlook versions. </summary>
    public class OutlookUtils : IOutlookUtils
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(OutlookUtils));
        /// <summary>
        /// Maps a two-character major version to the enum. The only keys are 10, 11 and 12.
        /// </summary>
        private static readonly Dictionary<string, OLVersion> versions;

        static OutlookUtils()
        {
            versions = new Dictionary<string, OLVersion>();
            versions.Add("10", OLVersion.OL2002);
            versions.Add("11", OLVersion.OL2003);
            versions.Add("12", OLVersion.OL2007);
        }

        public OutlookUtils(Microsoft.Office.Interop.Outlook.Application app)
        {
            version = GetVersion(app);
        }

        public OLVersion Version
        {
            get { return version; }
        }

        public string VersionString
        {
            get
            {
                foreach(string key in versions.Keys)
                {
                    if(versions[key] == version)
                    {
                        // A reverse lookup by scanning the keys, so OL2003 gives "11.0". UNKNOWN
                        // has no key and reaches the exception below.
                        return key + ".0";
                    }
                }
                throw new System.InvalidOperationException("Outlook utils misconfiguration");
            }
        }

        public void IfVersionIs(OLVersion olVersions, NORSALIO.Common.Utils.NoArgsAction action)
        {
            // olVersions may combine several values with |. The action runs when the detected
            // version shares a bit with them.
            if((olVersions & Version) != 0)
            {
                action();
            }            
        }

        private static OLVersion GetVersion(Microsoft.Office.Interop.Outlook.Application app)
        {
            // Takes the first two characters, so "11.0.8217" gives "11". A single-digit major
            // version such as "9.0" gives "9." and maps to UNKNOWN.
            string version = app.Version.Substring(0, 2);
            if (versions.ContainsKey(version)) return versions[version];
            else
            {
                log.Error("Error in GetVersion");
                return OLVersion.UNKNOWN;
            }
        }

        private OLVersion version;
    }
}
