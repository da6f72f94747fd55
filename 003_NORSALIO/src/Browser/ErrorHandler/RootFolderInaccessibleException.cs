/*
 * Exception with a fixed message telling the user they may not browse THRU folders and files.
 */
using System;
namespace NORSALIO.Browser.ErrorHandler
{
	public class RootFolderInaccessibleException : Exception
	{
		public RootFolderInaccessibleException() : base(
			"You are not authorized to browse THRU folders and files.\r\nPlease contact your administrator for more information.")
		{ }
	}
}
