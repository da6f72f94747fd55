/*
 * Static helpers that reshape message text between Outlook and the server. They cut an HTML
 * document down to its styles and body content, strip spans through SpanRemover, re-encode text to
 * ISO-8859-1 and turn plain server text into HTML line breaks.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using NORSALIO.Common.Exceptions;

namespace NORSALIO.Outlook.Main
{
    public class MessageBodyProcessor
    {
        private static readonly Encoding encoding = Encoding.GetEncoding("iso8859-1");

        private static readonly Regex getHTMLBodyRegex = new Regex(@"<body\s*.*?>(.*?)</body\s*.*?>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex getHTMLStylesRegex = new Regex(@"<style( [^>]*)?>.*?</style>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex isHtmlMessageRegex = new Regex(@"<\s*div.*?>|<\s*br.*?>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex newLineRegex = new Regex("\n", RegexOptions.Singleline);

        public static string ProcessHTMLBody(string body)
        {
            // An empty body, a message without text, has nothing to cut and is returned as it is.
            if(string.IsNullOrEmpty(body))
            {
                return body;
            }
            StringBuilder newBody = new StringBuilder();
            // The lazy match stops at the first closing body tag, and group 1 holds the content
            // between the tags. Style blocks are collected from the whole document, the head
            // included.
            Match bodyMatch = getHTMLBodyRegex.Match(body);
            MatchCollection styleCollection = getHTMLStylesRegex.Matches(body);
            if (!bodyMatch.Success)
            {
                throw new ArgumentException("Message body doesn't contain html tags <BODY>...</BODY>:\n" + body);
            }
            foreach (Match matches in styleCollection)
            {
                newBody.Append(matches.Value);
            }
            // Styles go first, then the body content. For
            // "<html><head><style>p{}</style></head><body class=x>Hi</body></html>" the result is
            // "<style>p{}</style>Hi".
            newBody.Append(bodyMatch.Groups[1].Value);

            return newBody.ToString();
        }

        public static string RemoveOLSpan(string body)
        {
            if(body == null) return null;
            StringBuilder result = new StringBuilder();
            int pos = 0;
            // pos starts at 0 and is passed by reference so that SpanRemover can advance it while
            // it writes the kept text into result.
            SpanRemover.ProcessSpan(ref pos, body, result);
            return result.ToString();
        }

        public static string ConvertFromUnicodeToISO88591(string str)
        {
            if (str == null) return null; 
            return UnicodeEncoder.EncodeFromUnicodeTo(encoding, str);
        }

        private static bool IsHTMLMessage(string message)
        {
            return isHtmlMessageRegex.Match(message).Success;
        }

        public static string ConvertMessageFromServer(string message)
        {
            if (message == null) return null;
            if (!IsHTMLMessage(message))
            {
                // Any div or br tag marks the text as HTML and leaves it unchanged. Otherwise each
                // "\n" becomes "<br/>", so "a\nb" gives "a<br/>b" and "\r\n" gives "\r<br/>".
                return newLineRegex.Replace(message, "<br/>");
            }

            return message;
        }
    }
}
