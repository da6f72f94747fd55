/*
 * Static regex and string helpers shared by the filters. They pull src and codebase values out of
 * tag text, unwrap outbind URLs, classify a URL as local or remote, and recognise vCard
 * attachments. Every pattern built from REGEX_OPTIONS ignores case and uses Singleline, so a tag
 * that spans line breaks still matches.
 */
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form.Filters
{
    using Attachment = Microsoft.Office.Interop.Outlook.Attachment;
    public class MessageFilterHelper
    {
        private static readonly string[] protocols = { "http://", "https://", "ftp://" };
        private static readonly RegexOptions REGEX_OPTIONS = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline;
        /// <summary>
        /// Only double-quoted attribute values are captured; the lazy group stops at the first
        /// closing quote.
        /// </summary>
        private static readonly Regex SRC_REGEX = new Regex("src=\"(.+?)\"", REGEX_OPTIONS);
        private static readonly Regex CODEBASE_REGEX = new Regex("codebase=\"(.+?)\"", REGEX_OPTIONS);
        public static readonly Regex IMG_REGEX = new Regex("<img.+?>", REGEX_OPTIONS);
        /// <summary>
        /// An object tag only matches together with a closing &lt;/object&gt;; for embed the
        /// closing tag is optional.
        /// </summary>
        public static readonly Regex OBJECT_REGEX = new Regex("<object.*?>.+?</object\\s*>", REGEX_OPTIONS);
        public static readonly Regex EMBED_REGEX = new Regex("<embed.*?>(\\s*?</embed\\s*?>)?", REGEX_OPTIONS);

        public static string StripOutbind(string src)
        {
            if (src.ToLower().IndexOf("outbind://") == -1)
            {
                return src;
            }
            else
            {
                string protocol;
                int index;
                foreach (string protocol_loopVariable in protocols)
                {
                    protocol = protocol_loopVariable;
                    index = src.ToLower().IndexOf(protocol);
                    if (index > -1)
                    {
                        return src.Substring(index);
                    }
                }
            }
            return src;
        }

        public static bool NeedToStrip(string url)
        {
            // ECMAScript mode limits \d to ASCII digits, and this pattern is case-sensitive and
            // may match anywhere in the URL.
            Regex outlookPseudoProtocol = new Regex("outbind://\\d+", RegexOptions.ECMAScript);
            if (outlookPseudoProtocol.Match(url).Success)
            {
                return true;
            }
            else
            {
                string protocol;
                foreach (string protocol_loopVariable in protocols)
                {
                    protocol = protocol_loopVariable;
                    // This prefix test is case-sensitive, unlike StripOutbind's lowercase search.
                    if (url.StartsWith(protocol))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public static bool IsVisitCardAttachment(Attachment attachment)
        {
            string name = attachment.FileName;
            // The comparison is case-insensitive, so "card.VCF" matches; a name with no dot gives
            // "" and does not.
            string ext = GetFileExt(name).ToLower();
            return ("vcf".Equals(ext));
        }

        private static string GetFileExt(string path)
        {
            // Everything after the last dot is the extension, so "a.b.vcf" gives "vcf".
            int index = path.LastIndexOf('.');
            string ext;
            if (index == -1)
                ext = "";
            else
                ext = path.Substring(index + 1);
            return ext;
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
            // When the tag has no such attribute, this yields an empty string.
            return m.Groups.Count > 1 ? m.Groups[1].Value : "";
        }
    }
}
