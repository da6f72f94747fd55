/*
 * Copies HTML while dropping span tags whose unquoted class is nine digits, a hyphen and eight
 * digits, keeping their content. ProcessSpan and FindNextSpan share a position passed by
 * reference. Each recursion level handles one span's content and returns when it consumes that
 * span's closing tag.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using NORSALIO.Common.CollectionUtils;
using Match = System.Text.RegularExpressions.Match;

namespace NORSALIO.TextUtil
{
    public class SpanRemover
    {
        private static Regex findSpanRegex = new Regex(@"(<span(\s+.*?)?>)|(</span>)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static Regex OLSpan = new Regex(@"class=\d{9}-\d{8}");

        public static void ProcessSpan(ref int pos, string input, StringBuilder output)
        {
            string tag;
            while ((tag = FindNextSpan(ref pos, input, output)) != "")
            {
                if (OLSpan.IsMatch(tag))
                {
                    // For a matching span both tags are dropped, so "a<span
                    // class=123456789-12345678>b</span>c" becomes "abc".
                    ProcessSpan(ref pos, input, output);
                }
                else
                {
                    output.Append(tag);
                    ProcessSpan(ref pos, input, output);
                    // Kept spans get a lowercase closing tag written after their content, even
                    // when the input ended before closing them.
                    output.Append("</span>");
                }
            }
        }
        
        private static string FindNextSpan(ref int pos, string input, StringBuilder output)
        {
            Match m = findSpanRegex.Match(input, pos);
            string tag = "";
            // When no span is left, the rest of the input is copied and pos moves to its end, so the
            // enclosing levels copy nothing more.
            if (m.Captures.Count == 0)
            {
                output.Append(input.Substring(pos));
                pos = input.Length;
            }
            else
            {
                Capture c = m.Captures[0];
                string s = input.Substring(pos, c.Index - pos);
                output.Append(s);
                // Closing tags return "", which ends the caller's loop.
                if (c.Value.ToLower().IndexOf("/span") == -1)
                {
                    tag = c.Value;
                }
                pos = c.Index + c.Length;
            }
            return tag;
        }
    }
}
