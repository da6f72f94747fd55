/*
 * Removes image, object and embed tags from an HTML message when their source lacks an http, https
 * or ftp prefix or carries an outbind number. Tags with other sources are left in place. A scan
 * matches each tag kind by regex and asks a predicate per match whether it must go. The predicates
 * record each URL in LocalUrls or RemoteUrls and set the detection flags. Filter then deletes the
 * collected tag texts; HasProhibitedTags runs the same scan only to answer whether anything would
 * be removed.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using NORSALIO.Common.CollectionUtils;
using Match = System.Text.RegularExpressions.Match;

namespace NORSALIO.TextUtil
{
    public class HtmlFilter
    {
        private bool localImagesDetected                    = false;
        private bool embededObjectsDetected                 = false;		
        private List<string> remoteUrls                     = new List<string>();
        private List<string> localUrls                      = new List<string>();

        public bool LocalImagesDetected
        {
            get { return localImagesDetected; }
        }

        public bool EmbededObjectsDetected
        {
            get { return embededObjectsDetected; }
        }
		
        public List<string> RemoteUrls
        {
            get { return remoteUrls; }
        }		

        public List<string> LocalUrls
        {
            get { return localUrls; }
        }

        private List<string> FindRemoveTags(string message)
        {
            // State is cleared at the start of each scan, so results never mix between messages. A
            // null or empty message passed to Filter skips the scan and leaves the previous
            // results.
            localImagesDetected = false;
            embededObjectsDetected = false;
            remoteUrls.Clear();
            localUrls.Clear();

            List<string> removeTags = new List<string>();
            removeTags.AddRange(FindElements(message, MessageFilterHelper.IMG_REGEX,    BadImage));
            removeTags.AddRange(FindElements(message, MessageFilterHelper.OBJECT_REGEX, BadObject));
            removeTags.AddRange(FindElements(message, MessageFilterHelper.EMBED_REGEX,  BadEmbed));

            return removeTags;
        }

        public string Filter(string message)
        {
            if (!Is.NullOrEmpty(message))
            {
                List<string> toRemove = FindRemoveTags(message);
                if (!Is.NullOrEmptyList(toRemove))
                {
                    return FilterMessage(message, toRemove);
                }
            }

            return message;
        }
        public bool HasProhibitedTags(string message)
        {
            return FindRemoveTags(message).Count > 0;
        }

        private static string FilterMessage(string message, List<string> toRemove)
        {
            StringBuilder result = new StringBuilder(message);
            foreach (string tag in toRemove)
            {
                // StringBuilder.Replace removes every occurrence of the tag text, so identical
                // tags found twice are handled together.
                result.Replace(tag, string.Empty);
            }

            return result.ToString();
        }

        private static List<string> FindElements(string message, Regex regex, System.Converter<string, bool> filter)
        {
            List<string> found = new List<string>();
            if (!Is.NullOrEmpty(message))
            {
                MatchCollection matches = regex.Matches(message);
                foreach (Match m in matches)
                {
                    // The predicate both decides and records the URL, so every match with a
                    // non-empty source is logged even when it is kept.
                    if (filter(m.Value))
                    {
                        found.Add(m.Value);
                    }
                }
            }
            return found;
        }

        private bool BadImage(string img)
        {
            string url = MessageFilterHelper.GetSrc(img);
            if (!Is.NullOrEmpty(url))
            {
                return StripImage(MessageFilterHelper.StripOutbind(url));
            }
            return false;
        }

        private bool BadObject(string obj)
        {
            // Objects are judged by codebase, and one without a quoted codebase attribute is kept
            // and leaves no URL in either list.
            string url = MessageFilterHelper.GetCodebase(obj);
            if (!Is.NullOrEmpty(url))
            {
                return StripEmbededObject(MessageFilterHelper.StripOutbind(url));
            }
            return false;

        }
        
        private bool BadEmbed(string embed)
        {
            string url = MessageFilterHelper.GetSrc(embed);
            if (!Is.NullOrEmpty(url))
            {
                return StripEmbededObject(MessageFilterHelper.StripOutbind(url));
            }
            return false;
        }
        
        private bool StripImage(string url)
        {
            if (MessageFilterHelper.NeedToStrip(url))
            {
                localImagesDetected = true;
                localUrls.Add(url);
                return true;
            }

            remoteUrls.Add(url);
            return false;
        }

        private bool StripEmbededObject(string url)
        {
            if (MessageFilterHelper.NeedToStrip(url))
            {
                embededObjectsDetected = true;
                localUrls.Add(url);
                return true;
            }

            remoteUrls.Add(url);
            return false;
        }
    }
}
