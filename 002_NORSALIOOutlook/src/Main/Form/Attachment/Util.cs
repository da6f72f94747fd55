/*
 * Splits attachment path strings. ExtractFileExt returns the text after the last dot ("a.tar.gz"
 * gives "gz"), or empty when there is no dot or the dot is last. ExtractFileOrFolderName returns
 * the text after the last backslash, otherwise the whole input.
 */
using System;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Main.Form.Attachment
{
	public class Util
	{
		public static String ExtractFileExt(String attachment)
		{
			int position = attachment.LastIndexOf(".");
			if(position == -1 || position==attachment.Length-1)
			  return String.Empty;
			return attachment.Substring(position + 1);
		}
		
        public const char PATH_SEPARATOR = '\\'; 
		
		public static String ExtractFileOrFolderName(String attachment)
		{
			int position = attachment.LastIndexOf(PATH_SEPARATOR); 
			if(position != -1 && attachment.Length>position+1)
				return attachment.Substring(position+1);
			return attachment;
		}
	}
}
