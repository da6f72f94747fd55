/*
 * Builds help URLs by filling a format string with three values: a platform name chosen from the
 * add-in host code, the product version, and a chapter key looked up in a table that the static
 * constructor fills once.
 */
using System;
using TelnoTia.DialogEngineering;
using System.Collections.Generic;

namespace NORSALIO.Common.Main 
{
    public static class HelpUrls 
    {
        private const string FORMAT_URL = "http://www.help.example/help?platform={0}&version={1}&chapter={2}";
        private static Dictionary<HelpChapters, string> chapters;

        /// <summary>
        /// Only these five chapters are mapped; GetUrl with any other value throws
        /// KeyNotFoundException from the dictionary lookup.
        /// </summary>
        static HelpUrls() {
            chapters = new Dictionary<HelpChapters, string>();
            chapters[HelpChapters.GENERAL] = "general";
            chapters[HelpChapters.SENTTHRU] = "sentthru";
            chapters[HelpChapters.NEWEMAIL] = "newemail";
            chapters[HelpChapters.EDITEMAIL] = "editemail";
            chapters[HelpChapters.ATTACH] = "attach";
        }

        private static string Platform {
            get {
                // THRU_OUTLOOK selects one platform name, and every other host code gets the
                // other.
                if (NORSALIO.Common.Main.Product.AddinhostCode == ProductAddinHosts.THRU_OUTLOOK) {
                    return "outlook";
                }
                else {
                    return "notes";
                }
            }
        }

        public static string GetUrl(HelpChapters chapter) {
            return String.Format(FORMAT_URL, Platform, Product.Version, chapters[chapter]);
        }
    }
}
