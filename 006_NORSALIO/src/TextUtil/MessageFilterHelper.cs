/*
 * Provides regexes and string tests used to find image, object and embed tags, pull out their
 * source URL and decide whether that URL is remote.
 */
using System.Text.RegularExpressions;

namespace NORSALIO.TextUtil
{
    public class MessageFilterHelper
    {
        private static readonly string[] protocols = new string[] { "http://", "https://", "ftp://" };

        private static readonly RegexOptions REGEX_OPTIONS = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline;

        private static readonly Regex SRC_REGEX = new Regex(@"src=[""']?([^""']+)[""']?", REGEX_OPTIONS);

        private static readonly Regex CODEBASE_REGEX = new Regex(@"codebase=['""](.+?)['""]", REGEX_OPTIONS);

        public static readonly Regex IMG_REGEX = new Regex("<img.+?>", REGEX_OPTIONS);

        public static readonly Regex OBJECT_REGEX = new Regex("<object.*?>.+?</object\\s*>", REGEX_OPTIONS);

        public static readonly Regex EMBED_REGEX = new Regex("<embed.*?>(\\s*?</embed\\s*?>)?", REGEX_OPTIONS);
        
        public static string StripOutbind(string src)
        {
            if (src.ToLower().IndexOf("outbind://") == -1)
            {
                return src;
            }

            foreach (string p in protocols)
            {
                int pos = src.ToLower().IndexOf(p);
                if (pos > -1)
                {
                    return src.Substring(pos);
                }
            }
            return src;
        }

        public static bool NeedToStrip(string url)
        {
            Regex outbindOnly = new Regex(@"outbind://\d+", RegexOptions.ECMAScript);
            if (outbindOnly.Match(url).Success)
            {
                return true;
            }
            foreach (string p in protocols)
            {
                if (url.StartsWith(p))
                {
                    return false;
                }
            }
            return true;
        }
        
        public static string GetSrc(string tag)
        {
            return FirstMatchedGroup(tag, SRC_REGEX);
        }

        public static string GetCodebase(string tag)
        {
            return FirstMatchedGroup(tag, CODEBASE_REGEX);
        }

        private static string FirstMatchedGroup(string tag, Regex regex)
        {
            Match m = regex.Match(tag);
            // A failed match leaves group 1 empty, so the result is "" when the attribute is
            // missing.
            return m.Groups.Count > 1 ? m.Groups[1].Value : "";
        }
    }
}
