using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using NORSALIO.Common;

namespace NORSALIO.Outlook.Main.Form.Filters
{
    public class HtmlFilter
    {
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

        private bool localImagesDetected;
        private bool embededObjectsDetected;

        private readonly List<string> remoteUrls = new List<string>();
        private readonly List<string> localUrls = new List<string>();

        /// <summary>
        /// Tags are collected in the order img, object, embed. The same tag text can appear more
        /// than once in the result. That is harmless, because the first Replace removes every copy.
        /// </summary>
        private List<string> FindRemoveTags(string message)
        {
            localImagesDetected = false;
            embededObjectsDetected = false;
            remoteUrls.Clear();
            localUrls.Clear();

            List<string> result = new List<string>();

            result.AddRange(FindElements(message, MessageFilterHelper.IMG_REGEX, BadImage));
            result.AddRange(FindElements(message, MessageFilterHelper.OBJECT_REGEX, BadObject));
            result.AddRange(FindElements(message, MessageFilterHelper.EMBED_REGEX, BadEmbed));
            return result;
        }

        public string Filter(string message)
        {
            // A null or empty message is returned as is without scanning, so the flags and URL
            // lists keep whatever the previous call left.
            if (!CollectionUtils.Is.NullOrEmpty(message))
            {
                // When no tag is rejected, the same string instance comes back; callers can
                // compare it with the input to see whether anything changed.
                List<string> toRemove = FindRemoveTags(message);
                if (!CollectionUtils.Is.NullOrEmptyList(toRemove))
                {
                    return FilterMessage(message, toRemove);
                }
            }
            return message;
        }

        public bool HasProhibitedTags(string message)
        {
            // A null or empty message gives an empty list from FindElements, but the state is
            // still reset here.
            return FindRemoveTags(message).Count > 0;
        }

        private static string FilterMessage(string message, List<string> toRemove)
        {
            StringBuilder sb = new StringBuilder(message);
            foreach (string tag in toRemove)
            {
                // StringBuilder.Replace is an exact, case-sensitive match of the whole tag text as
                // it was captured.
                sb.Replace(tag, string.Empty);
            }
            return sb.ToString();
        }

        private static List<string> FindElements(string message, Regex regex, System.Converter<string, bool> filter)
        {
            List<string> elements = new List<string>();
            if (!CollectionUtils.Is.NullOrEmpty(message))
            {
                MatchCollection matchCollection = regex.Matches(message);
                foreach (Match match in matchCollection)
                {
                    // The filter delegate also records the URL in LocalUrls or RemoteUrls, so
                    // calling it is what fills those lists.
                    if (filter(match.Value))
                    {
                        elements.Add(match.Value);
                    }
                }
            }
            return elements;
        }

        private bool BadImage(string img)
        {
            string src = MessageFilterHelper.GetSrc(img);
            if (!CollectionUtils.Is.NullOrEmpty(src))
            {
                return (StripImage(MessageFilterHelper.StripOutbind(src)));
            }
            return false;
        }

        private bool BadObject(string obj)
        {
            // For object tags the codebase attribute is what gets classified, not src.
            string codebase = MessageFilterHelper.GetCodebase(obj);
            if (!CollectionUtils.Is.NullOrEmpty(codebase))
            {
                return StripEmbededObject(MessageFilterHelper.StripOutbind(codebase));
            }
            return false;
        }

        private bool BadEmbed(string embed)
        {
            string src = MessageFilterHelper.GetSrc(embed);
            if (!CollectionUtils.Is.NullOrEmpty(src))
            {
                return StripEmbededObject(MessageFilterHelper.StripOutbind(src));
            }
            return false;
        }

        private bool StripImage(string url)
        {
            if (MessageFilterHelper.NeedToStrip(url))
            {
                // Only images set LocalImagesDetected; object and embed tags go through
                // StripEmbededObject instead.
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
