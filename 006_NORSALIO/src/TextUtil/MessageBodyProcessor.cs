/*
 * Static helpers that prepare message text: cutting the inner HTML out of the body element,
 * removing spans via SpanRemover, and replacing characters that ISO-8859-1 cannot hold with
 * numeric character references.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using NORSALIO.Common.CollectionUtils;
using Match = System.Text.RegularExpressions.Match;

namespace NORSALIO.TextUtil
{
    public class MessageBodyProcessor
    {
        private static Encoding iso8859 = Encoding.GetEncoding("iso8859-1");
        /// <summary>
        /// Singleline lets the body span lines, and the lazy groups stop at the first closing tag,
        /// so "&lt;html&gt;&lt;body bgcolor=x&gt;Hi&lt;/body&gt;&lt;/html&gt;" yields "Hi".
        /// </summary>
        private static Regex cutHTMLBodyRegex = new Regex(@"<body\s*.*?>(.*?)</body\s*.*?>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        
        public static string ProcessHTMLBody(string body)
        {
            // Null or empty input is returned as is, the same in all three public helpers.
            if (Is.NullOrEmpty(body))
                return body;

            Match m = cutHTMLBodyRegex.Match(body);
            // A body without body tags is rejected.
            if (!m.Success)
            {
                throw new ArgumentException("Message body doesn't contain html tags <BODY>...</BODY>:\n" + body);
            }
            return m.Groups[1].Value;
        }

        public static string RemoveOLSpan(string body)
        {
            if (Is.NullOrEmpty(body))
                return body;

            StringBuilder sb = new StringBuilder();
            int pos = 0;
            SpanRemover.ProcessSpan(ref pos, body, sb);

            return sb.ToString();
        }

        public static string ConvertFromUnicodeToISO88591(string str)
        {
            if (Is.NullOrEmpty(str))
                return str;

            // The result is still a .NET string in which only characters outside ISO-8859-1
            // change; for example, "café Ω" becomes "café &#937;".
            return EncodeFromUnicodeTo(iso8859, str);
        }

        private static string EncodeFromUnicodeTo(Encoding encoding, string str)
        {
            StringBuilder sb = new StringBuilder();

            foreach (char c in str)
            {
                byte[] bytes = encoding.GetBytes(new char[] { c });
                // The encoder writes '?' (byte 63) for characters it cannot map. A real question
                // mark is excluded so that it stays literal.
                if (bytes[0] == 63 && c != '?')
                {
                    AppendEntity(sb, c);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
  
        private static void AppendEntity(StringBuilder result, char c)
        {
            // UTF-16 little-endian byte pair rebuilt into the code unit. For example, 'Ω' (U+03A9)
            // becomes bytes A9 03, which gives 169 + 3*256 = 937, so the output is "&#937;".
            // Surrogate halves are encoded one by one.
            byte[] bytes = Encoding.Unicode.GetBytes(new char[]{c});
            result.Append("&#")
                .Append(bytes[0] + bytes[1] * 256)
                .Append(";");
        }
    }
}
