/*
 * Formats a message showing date2 and, in brackets, date1, both in local time with the general "G"
 * pattern. The prefix becomes part of the format string, so any braces in it are read as format
 * items.
 */
using System;
using NORSALIO.Common.Utils;

namespace NORSALIO.Common.StringUtils
{
	/// <summary>
	/// Contains date-related string utilities.
	/// </summary>
	public static class Date
	{
		public static string Changed(string prefix,
			UniversalDateTime date1, UniversalDateTime date2)
		{
			return String.Format(prefix + "{0} (from {1})",
				date2.LocalTime.ToString("G"),
				date1.LocalTime.ToString("G"));
		}
	}
}
