/*
 * String helpers for display and storage. They convert between plain text and a minimal HTML form,
 * pick singular or plural words, and scramble a string reversibly with a one-byte XOR over its
 * UTF-16 bytes wrapped in Base64. They also join lists with separators, build truncated summaries
 * of attachments and recipients, and turn line feeds into CR-LF pairs. The classes are independent
 * of each other, except that StringOf builds on Smart.Join and Cut.WithDots.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Distribution;
using NORSALIO.WS;

using Regex = System.Text.RegularExpressions.Regex;
using RegexOptions = System.Text.RegularExpressions.RegexOptions;

namespace NORSALIO.Common.StringUtils
{
    public static class PlainText
    {
        private static Dictionary<Regex, string> htmlRegexes = new Dictionary<Regex, string>();
        private static Dictionary<string, string> plainTextReplacements = new Dictionary<string, string>();
        static PlainText()
        {
            // Only a br tag containing a slash matches, as in <br/> or <BR />; a bare <br> stays
            // as it is.
            htmlRegexes.Add(new Regex(@"<\s*br[^>]*?/[^>]*?>", RegexOptions.IgnoreCase | RegexOptions.Multiline), "\r\n");

            // Insertion order matters here. "&" must be escaped before "<", ">" and the line break
            // add their own ampersands. Otherwise "<" would become "&amp;lt;".
            plainTextReplacements.Add("&", "&amp;");
            plainTextReplacements.Add("<", "&lt;");
            plainTextReplacements.Add(">", "&gt;");
            plainTextReplacements.Add("\r\n", "<br/>");
        }

        /// <summary>
        /// Only br tags are rewritten, to CR-LF, so "a&lt;br/&gt;b" becomes "a\r\nb"; other markup
        /// and entities such as &amp;lt; stay in the text. Null or empty input is returned
        /// unchanged.
        /// </summary>
        public static string FromHtml(string message)
        {
            if (CollectionUtils.Is.NullOrEmpty(message)) return message;

            string result = message;
            foreach (Regex regex in htmlRegexes.Keys)
            {
                result = regex.Replace(result, htmlRegexes[regex]);
            }
            return result;
        }
        /// <summary>
        /// Escapes &amp;, &lt; and &gt; and turns CR-LF into &lt;br/&gt;, so "a&lt;b\r\nc" becomes
        /// "a&amp;lt;b&lt;br/&gt;c". A lone \n is not converted, and null or empty input is
        /// returned unchanged.
        /// </summary>
        public static string ToHtml(string message)
        {
            if (CollectionUtils.Is.NullOrEmpty(message)) return message;

            string result = message;
            foreach (string from in plainTextReplacements.Keys)
            {
                result = result.Replace(from, plainTextReplacements[from]);
            }
            return result;
        }
    }

    public static class Plural
    {
        /// <summary>
        /// An amount of two or more appends "s" (file, 3 gives files), exactly one returns the
        /// name, and zero or a negative amount returns null.
        /// </summary>
        public static string Name(string name, int amount)
        {
            if (amount > 1) return name + "s";
            if (amount > 0) return name;
            return null;
        }

        /// <summary>
        /// Works the opposite way for verbs: one appends "es" (match, 1 gives matches), more
        /// returns the name unchanged, and zero or less gives null.
        /// </summary>
        public static string ThirdPerson(string name, int amount)
        {
            if (amount > 1) return name;
            if (amount > 0) return name + "es";
            return null;
        }
    }

    public static class SimpleStringEncoder
    {
        /// <summary>
        /// Each byte of the UTF-16 form is XORed with the low eight bits of key, since the cast to
        /// byte drops the rest; Decode with the same key reverses it.
        /// </summary>
        public static string Encode(string str, int key)
        {
            byte[] bs = Encoding.Unicode.GetBytes(str);
            for (int i = 0; i < bs.Length; i++)
            {
                bs[i] = (byte)(bs[i] ^ key);
            }
            return Convert.ToBase64String(bs);
        }

        /// <summary>
        /// Input that is not valid Base64 yields an empty string instead of an exception; any other
        /// failure propagates.
        /// </summary>
        public static string Decode(string str, int key)
        {
            try
            {
                byte[] bs = Convert.FromBase64String(str);
                for (int i = 0; i < bs.Length; i++)
                {
                    bs[i] = (byte)(bs[i] ^ key);
                }
                return Encoding.Unicode.GetString(bs);
            }
            catch (FormatException)
            {
                return "";
            }
        }
    }

    public static class Smart
    {
        /// <summary>
        /// Null entries are skipped and the separator goes only between written items, so ["a",
        /// null, "b"] with ", " gives "a, b". The first flag turns true once an item has been
        /// written.
        /// </summary>
        public static string Join(IList<string> strings, string separator)
        {
            StringBuilder builder = new StringBuilder();
            bool first = false;
            foreach (string notNull in strings)
            {
                if (notNull != null)
                {
                    if (first) builder.Append(separator);
                    builder.Append(notNull);
                    first = true;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Each element goes through Convert.ToString, which turns null into an empty string, so
        /// null elements still produce an item here, unlike in Join.
        /// </summary>
        public static string JoinObjects<ElemType>(List<ElemType> list, string separator)
        {
            return Join(list.ConvertAll<string>(delegate(ElemType elem) { return Convert.ToString(elem); }), separator);
        }

        /// <summary>
        /// emptyMsg is a format string whose {0} receives the labels of the failed fields. For each
        /// (value, label) pair whose trimmed value is empty, the label is collected, and the labels
        /// are joined by Concatenate. When every value is filled the result is an empty string.
        /// </summary>
        public static string CheckForEmpty(string emptyMsg, IList<Pair<string, string>> stringsToCheck)
        {
            List<string> failedStrings = new List<string>();

            foreach (Pair<string, string> pair in stringsToCheck)
            {
                if (string.IsNullOrEmpty(pair.First.Trim()))
                    failedStrings.Add(pair.Second);
            }

            if (failedStrings.Count > 0)
            {
                return string.Format(emptyMsg, Concatenate(failedStrings));
            }

            return "";
        }

        /// <summary>
        /// Joins with commas and puts " and " before the last item: [A] gives "A", [A, B] gives "A
        /// and B", [A, B, C] gives "A, B and C", and an empty list gives "".
        /// </summary>
        public static string Concatenate(IList<string> failedStrings)
        {
            StringBuilder builder = new StringBuilder();
            if (failedStrings.Count > 0)
            {
                builder.Append(failedStrings[0]);
                for (int i = 1; i <= failedStrings.Count - 2; i++)
                {
                    builder.Append(", ").Append(failedStrings[i]);
                }
                if (failedStrings.Count > 1)
                {
                    builder.Append(" and ").Append(failedStrings[failedStrings.Count - 1]);
                }
            }
            return builder.ToString();
        }
    }

    public static class StringOf
    {
        /// <summary>
        /// A null or empty list gives null. Only the file or folder name of each attachment is
        /// kept, joined with "; ", and the limit passed to Cut.WithDots adds prefix.Length to
        /// maxLength.
        /// </summary>
        public static string Attachments(string prefix, IList<IAttachment> attachments, int maxLength)
        {
            if (CollectionUtils.Is.NullOrEmptyList<IAttachment>(attachments)) return null;
            
            List<string> fileNames = new List<IAttachment>(attachments).ConvertAll<string>(
                delegate(IAttachment attachment)
                {
                    return FilePathUtil.ExtractFileOrFolderName(attachment.Name);
                }
            );	
        
            return Cut.WithDots(prefix + Smart.Join(fileNames, "; "), prefix.Length + maxLength);
        }

        /// <summary>
        /// Reduces the recipients to their Email values and calls the string overload, so both
        /// share the same empty-list and length handling.
        /// </summary>
        public static string Recipients(string prefix, List<NORSALIORecipientData> recipients, int maxLength)
        {
            if (CollectionUtils.Is.NullOrEmptyList<NORSALIORecipientData>(recipients)) return null;

            List<string> emails = recipients.ConvertAll<string>(
                delegate(NORSALIORecipientData recipient)
                {
                    return recipient.Email;
                }
            );
 
            return Recipients(prefix, emails, maxLength);
        }

        public static string Recipients(string prefix, IList<string> recipients, int maxLength)
        {
            if (CollectionUtils.Is.NullOrEmptyList<string>(recipients)) return null;
            
            return Cut.WithDots(prefix + Smart.Join(recipients, "; "), prefix.Length + maxLength);
        }
    }

    public static class Unix
    {
        /// <summary>
        /// Inserts '\r' before every '\n', so "a\nb" becomes "a\r\nb"; null returns null.
        /// </summary>
        public static string ToWindows(string str)
        {
            if (str == null) return null;

            StringBuilder builder = new StringBuilder();
            foreach (char ch in str)
            {
                if (ch == '\n')
                {
                    builder.Append('\r');
                }
                builder.Append(ch);
            }

            return builder.ToString();
        }
    }
}
