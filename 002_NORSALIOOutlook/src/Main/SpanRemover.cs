using System.Text;
using System.Text.RegularExpressions;

namespace NORSALIO.Outlook.Main
{
	/// <summary>
	/// Removes the span tag from HTML source code.
	/// </summary>
	public class SpanRemover
	{

		/// <summary>
		/// Removes the outlook style class mark from span tag
		/// </summary>
		/// <param name="pos">Current position in the source text</param>
		/// <param name="input">Source message body text</param>
		/// <param name="output">Receives the cleaned message body text</param>
		public static void ProcessSpan(ref int pos, string input, StringBuilder output)
		{		
			// Copies input to output from pos and keeps every span except those whose opening tag
			// matches OLSpan. The method recurses once per nested span, so the nesting depth sets
			// the stack depth.
			string span = "";
			while ((span = FindNextSpan(ref pos, input, output)) != "")
			{
				// Only the opening tag of a matching span is dropped; its content is still copied
				// by the recursive call and its closing tag is not written.
				if (OLSpan.IsMatch(span))
				{
					ProcessSpan(ref pos, input, output);
				}
				else
				{
					output.Append(span);
					ProcessSpan(ref pos, input, output);
					// A kept span gets its closing tag back after its contents, so tags stay
					// balanced even when the input has no close.
					output.Append("</span>");
				}
			}
		}

		
		/// <summary>
		/// Matches either an opening span tag with any attributes (lazy up to the first '&gt;') or
		/// a closing tag, case-insensitively.
		/// </summary>
		static Regex findSpanRegex = 
			new Regex(@"(<span(\s+.*?)?>)|(</span>)", RegexOptions.Singleline | RegexOptions.IgnoreCase);

		static Regex OLSpan =
		    new Regex(@"class=\d{9}-\d{8}");


		private static string FindNextSpan(ref int pos, string input, StringBuilder output)
		{
			Match spanMatch = findSpanRegex.Match(input, pos);
			string span = "";
			// When nothing matches, the rest of the input is copied and pos moves to its end. The empty
			// return then ends every enclosing loop.
			if (spanMatch.Captures.Count == 0)
			{
				output.Append(input.Substring(pos));
				pos = input.Length;
			}
			else
			{
				Capture capture = spanMatch.Captures[0];
				string plain = input.Substring(pos, capture.Index - pos);
				output.Append(plain);
				// A closing tag returns an empty string, which ends the current nesting level; the
				// caller writes the closing tag itself.
				if (capture.Value.ToLower().IndexOf("/span") == -1)
					span = capture.Value;
				pos = capture.Index + capture.Length;
			}
			return span;
		}
	}
}
