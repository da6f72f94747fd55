/*
 * Supplies the properties shown for a server folder through the same interface as the file
 * retriever. Size and path come from the service per folder ID, and the type is a label looked up
 * from the folder's kind. The label table is built once for the class and shared by all instances.
 */
using System;
using System.Collections;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	internal class FolderDescriptionRetriever : IDescriptionRetriever
	{
		/// <summary>
		/// Maps each folder kind to its display label; filled once in the static constructor.
		/// </summary>
		private static Hashtable types = new Hashtable();
		
		private IFTHWebService service;
		private NORSALIOFolderData folder;
		
		static FolderDescriptionRetriever()
		{
			types.Add( NORSALIOFolderType.Regular, "Regular folder" );
			types.Add( NORSALIOFolderType.Root, "Root folder" );
			types.Add( NORSALIOFolderType.Home, "User's home folder" );
			types.Add( NORSALIOFolderType.MyDocuments, "My Documents folder" );
			types.Add( NORSALIOFolderType.MyDropBox, "My Dropbox folder" );
			types.Add( NORSALIOFolderType.Common, "Root common folder" );
			types.Add( NORSALIOFolderType.UsersHome, "Root home folder" );
		}
		
		public FolderDescriptionRetriever( IFTHWebService service, NORSALIOFolderData folder )
		{
			this.service = service;
			this.folder = folder;
		}

		#region IDescriptionRetriever Members

		public string Description
		{
			get
			{
				// Each read of the description goes to the service and returns the first item of
				// the description type, or null when there is none.
				NORSALIOFolderMetadataItemData [] dataItems = service.GetFolderMetadata(folder.FolderID);
				foreach( NORSALIOFolderMetadataItemData item in dataItems )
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
				// The Hashtable indexer gives null for a kind not in the table, so such a folder
				// shows no type.
				return (string)types[folder.FolderType];
			}
		}

		public string CurrentUser 
		{
			get { return service.GetUser(service.GetSessionData().UserID).FullName; }
		}

		public string CreatedByUser
		{
			get { return service.GetUser(folder.CreatedByUserID).FullName; }
		}
		
		public string ModifiedByUser
		{
			get { return service.GetUser(folder.ModifiedByUserID).FullName; }
		}

		public long Size
		{
			// Unlike a file's size, which is stored on its record, a folder's size is asked of the
			// service on each read.
			get { return service.GetFolderSize( folder.FolderID ); }
		}

		public bool IsFolder
		{
			get { return true; }
		}

		public string FullPath
		{
			get { return service.GetFolderPath(folder.FolderID); }
		}

		#endregion
	}
}
