/*
 * Supplies the properties shown for a single server file. Size comes straight from the held file
 * record, while the description, user names and path are fetched from the web service on each
 * property read. The type name is asked of the Windows shell by file name. The folder counterpart
 * fills the same interface for folders.
 */
using System;
using System.IO;
using NORSALIO.WS;
using NORSALIO.Browser.Model.FS;
using static NORSALIO.Platform.ShellDll;
using NORSALIO.Common.StringUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	internal class FileDescriptionRetriever : IDescriptionRetriever
	{
		private IFTHWebService service;
		private NORSALIOFileData file;
		
		public FileDescriptionRetriever( IFTHWebService service, NORSALIOFileData file )
		{
			this.service = service;
			this.file = file;
		}

		#region IDescriptionRetriever Members

		public string Description
		{
			get
			{
				// Takes the data of the first metadata item whose type equals the description
				// type; an empty list or no match gives null.
				NORSALIOFileMetadataItemData [] dataItems = service.GetFileMetadata(file.FileID);
				foreach( NORSALIOFileMetadataItemData item in dataItems )
				{
					if( item.DataType == MetadataInfo.DescriptionMetadataType )
					{
						return (string)(object)item.Data;
					}
				}
			
				return null;
			}
		}

		public string Type
		{
			get 
			{
				string type = FSUtils.GetShellItemInfo( file.Name, SHGFI.TYPENAME ).szTypeName;
				if( type == null || type == "" ) type = GetFileTypeDesc(file.Name);
				return type;
			}
		}

		public string CurrentUser
		{
			// Two service calls: the session gives the current user's ID, which is then looked up
			// for the full name.
			get { return service.GetUser(service.GetSessionData().UserID).FullName; }
		}

		/// <summary>
		/// Fallback when the shell gives no type name; an extension returned as txt gives "TXT
		/// file", and no extension gives "File".
		/// </summary>
		private static string GetFileTypeDesc( string fileName )
		{
			string ext = FilePathUtil.ExtractFileExt(fileName);
			return ext != "" ? ext.ToUpper() + " file" : "File";
		}

		public string CreatedByUser
		{
			get { return service.GetUser(file.CreatedByUserID).FullName; }
		}
		
		public string ModifiedByUser
		{
			get { return service.GetUser(file.ModifiedByUserID).FullName; }
		}
		
		public long Size
		{
			get { return file.Size; }
		}

		public bool IsFolder
		{
			get { return false; }
		}

		public string FullPath
		{
			get { return service.GetFilePath(file.FileID); }
		}
		#endregion
	}
}
