/*
 * Keeps characters the target encoding can represent and turns all other characters into HTML
 * numeric entities.
 */
using System.Text;

namespace NORSALIO.Outlook.Main
{
	public class UnicodeEncoder
	{
		public static string EncodeFromUnicodeTo(Encoding encoding, string str)
		{
			StringBuilder buffer = new StringBuilder();
			foreach (char c in str)
			{
				// convert the unicode char to the target encoding
				byte[] output = encoding.GetBytes(new char[] { c });

				if (output[0] == 63 && c != '?') // we have an unicode char
					AppendEntity(buffer, c);
				else
					buffer.Append(c);
			}
			return buffer.ToString();
		}

		private static void AppendEntity(StringBuilder result, char c)
		{
			byte[] bytes = Encoding.Unicode.GetBytes(new char[] { c });
			// The UTF-16 little-endian bytes are recombined, so 'é' gives E9 and 00, and "&#233;"
			// is written.
			result.Append("&#").Append(bytes[0] + bytes[1] * 256).Append(";");
		}
	}
}
