/*
 * Helpers for backslash-separated paths: extracting an extension or the last path segment,
 * building a path from model entry names, and checking text against illegal character lists. The
 * folder-name list adds both slash characters to the path list, so a path may contain separators
 * but a folder name may not.
 */
using NORSALIO.Browser.Model;
using NORSALIO.Common.Utils;
using System.Collections.Generic;
using System.Text;

namespace NORSALIO.Common.StringUtils
{
	public static class FilePathUtil
	{
		public const char PATH_SEPARATOR = '\\';
		/// <summary>
		/// These lists are public and mutable, so changes made by callers affect every later check.
		/// </summary>
		public static List<char> FOLDER_NAME_ILLEGAL_CHARS = new List<char>();
		public static List<char> PATH_ILLEGAL_CHARS = new List<char>();
		static FilePathUtil()
		{
			FOLDER_NAME_ILLEGAL_CHARS.Add(':');
			FOLDER_NAME_ILLEGAL_CHARS.Add('<');
			FOLDER_NAME_ILLEGAL_CHARS.Add('>');
			FOLDER_NAME_ILLEGAL_CHARS.Add('/');
			FOLDER_NAME_ILLEGAL_CHARS.Add('"');
			FOLDER_NAME_ILLEGAL_CHARS.Add('*');
			FOLDER_NAME_ILLEGAL_CHARS.Add('|');
			FOLDER_NAME_ILLEGAL_CHARS.Add('\\');//file path separator
			FOLDER_NAME_ILLEGAL_CHARS.Add('?');
			
			
			PATH_ILLEGAL_CHARS.Add(':');
			PATH_ILLEGAL_CHARS.Add('<');
			PATH_ILLEGAL_CHARS.Add('>');
			PATH_ILLEGAL_CHARS.Add('"');
			PATH_ILLEGAL_CHARS.Add('*');
			PATH_ILLEGAL_CHARS.Add('|');
			PATH_ILLEGAL_CHARS.Add('?');
		}
		public static string ExtractFileExt(string attachment)
		{
			// Examples: "a.txt" gives "txt", while "a." and "readme" give an empty string. Only
			// the last dot counts, so "a.tar.gz" gives "gz".
			int extIndex = attachment.LastIndexOf(".");
			if (extIndex == -1 || extIndex == attachment.Length - 1)
				return string.Empty;
			else
				return attachment.Substring(extIndex + 1);
		}

		public static string ExtractFileOrFolderName(string attachment)
		{
			int lastIndex = attachment.LastIndexOf(PATH_SEPARATOR);
			// Examples: "\\in\\a.fbn" gives "a.fbn". A path ending in a backslash, or one with no
			// backslash, is returned whole.
			if (lastIndex != -1 && attachment.Length > lastIndex + 1)
				return attachment.Substring(lastIndex + 1);
			else
				return attachment;
		}

		/// <summary>
		/// Creates path for model entry, e.g. \input_folder\iata_fbn\aaa.fbn.
		/// </summary>
		public static string CreatePath(IModelEntry entry, IModel model)
		{
			// Every entry name on the path is prefixed with a backslash in the order Path returns
			// them, and an empty list gives an empty string.
			List<IModelEntry> entries = Path.In(model).To(entry);
			StringBuilder builder = new StringBuilder();
			foreach (IModelEntry e in entries)
			{
				builder.Append("\\").Append(e.Name);
			}
			return builder.ToString();
		}

		/// <summary>
		/// This returns true at the first illegal character found, and an empty list always gives
		/// false.
		/// </summary>
		public static bool HasInvalidCharacters(string text, IList<char> invalidCharacters)
		{
			foreach (char illegalChar in invalidCharacters)
			{
				if (text.IndexOf(illegalChar) >= 0)
					return true;
			}
			return false;
		}
	}
}
