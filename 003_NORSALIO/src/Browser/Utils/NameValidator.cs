/*
 * Static checks on a proposed name, each returning true when the name passes. They reject blank
 * text, any of nine forbidden characters, and names made only of dots and spaces; an empty string
 * passes the dots check.
 */
using System.Text.RegularExpressions;
using NORSALIO.Common.Utils;

namespace NORSALIO.Browser.Utils
{
	public class NameValidator
	{
		static private char[] illegalChars = new char[]{':','<','>','|','\"','*','?','/','\\'};

		public static bool CheckForEmptyName(string name)
		{
			NORSALIOAssert.NotNull(name, "name");
			return name.Trim() != "";
		}

		public static char[] IllegalChars
		{
			get { return illegalChars; }
		}

		public static bool CheckForIllegalChars(string name)
		{
			NORSALIOAssert.NotNull(name, "name");
			foreach (char c in illegalChars)
			{
				if (name.IndexOf(c) != -1)
				{
					return false;
				}
			}
			return true;
		}

		public static bool CheckForDotsOnly(string name)
		{
			return !Regex.IsMatch(name, @"^[\. ]+$");
		}
	}
}
