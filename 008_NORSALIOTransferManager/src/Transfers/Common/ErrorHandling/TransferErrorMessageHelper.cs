/*
 * Builds and shows one error dialog listing items whose download or upload stopped because the
 * user is not logged in. Two overloads turn a model selection or transfer items into path strings
 * and pass them to the string overload. That overload picks the verb and writes a download section
 * followed by an upload section. Each section lists at most FILE_FOLDER_LIST_LIMIT paths and then
 * counts the rest.
 */
using System;
using System.Collections.Generic;
using System.Text;

using NORSALIO.Browser.Model;
using NORSALIO.Browser.Utils;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.StringUtils;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.ErrorHandling
{
	public class TransferErrorMessageHelper
	{
		/// <summary>
		/// The limit applies to each section separately and is shared between that section's
		/// folders and files.
		/// </summary>
		private const int FILE_FOLDER_LIST_LIMIT = 10;

		public static void DisplayLoggedOutMessage( IList< IModelEntry > selection, IModel model )
		{
			FileFolderRecognizer ff = new FileFolderRecognizer();

			foreach( IModelEntry entry in selection )
				entry.Accept( ff );

			List< string > folderPaths = GetPathsListFromModelEntriesList( ff.Folders, model );
			List< string > filePaths = GetPathsListFromModelEntriesList( ff.Files, model );
			// A selection is always reported as an interrupted download; the upload lists are
			// empty.
			DisplayLoggedOutMessage(
				folderPaths, filePaths,
				new List< string >(), new List< string >() );
		}


		public static void DisplayLoggedOutMessage(
			IList< IFolderTransferItem > notDownloadedFolders, IList< IFileTransferItem > notDownloadedFiles,
			IList< IFolderTransferItem > notUploadedFolders, IList< IFileTransferItem > notUploadedFiles )
		{
			// Remote paths are used for all four lists, including uploads.
			DisplayLoggedOutMessage(
				GetPathsListFromTransferItemsList( notDownloadedFolders, true ),
				GetPathsListFromTransferItemsList( notDownloadedFiles, true ),
				GetPathsListFromTransferItemsList( notUploadedFolders, true ),
				GetPathsListFromTransferItemsList( notUploadedFiles, true ) );
		}


		public static void DisplayLoggedOutMessage(
			IList< string > notDownloadedFolders, IList< string > notDownloadedFiles,
			IList< string > notUploadedFolders, IList< string > notUploadedFiles )
		{
			int allUploadedItemsCount = notUploadedFiles.Count + notUploadedFolders.Count;
			int allDownloadedItemsCount = notDownloadedFiles.Count + notDownloadedFolders.Count;

			// For example, 2 upload items and 0 download items give "upload". When both lists are
			// empty the text falls back to "download".
			string downloadOrUpload =
				( allUploadedItemsCount > 0 && allDownloadedItemsCount > 0 ) ? "download and upload" :
				( allUploadedItemsCount > 0 ) ? "upload" : "download";

			StringBuilder sb = new StringBuilder();
			sb.AppendFormat( "You must be logged in to proceed with {0}.\r\n", downloadOrUpload );
			sb.Append( "Please set valid connection parameters in the Transfer Manager options.\r\n\r\n" );

			bool downloadFailed = AppendErrorMessage( sb, "Download", notDownloadedFolders, notDownloadedFiles );
			// The blank lines between sections are added only when a download section was written.
			if( downloadFailed ) sb.Append( "\r\n\r\n" );
			AppendErrorMessage( sb, "Upload", notUploadedFolders, notUploadedFiles );

			Show.Error( sb.ToString() );
		}


		private static bool AppendErrorMessage(
			StringBuilder sb, string operation, IList< string > folders, IList< string > files )
		{
			// A section with no files and no folders writes nothing and returns false.
			if( files.Count == 0 && folders.Count == 0 )
				return false;

			sb.AppendFormat( "{0} of the following {1} has been interrupted:\r\n",
				operation, FileFolderMessage.Construct(  files.Count, folders.Count ) );

			AppendFilesFolders( sb, folders, files, FILE_FOLDER_LIST_LIMIT );

			return true;
		}


		private static void AppendFilesFolders( StringBuilder sb, IList< string > folders, IList< string > files, int limit )
		{
			// The shared counter lets the limit cover folders and files together. For example,
			// with 8 folders and 5 files and a limit of 10, all 8 folders and 2 files are listed,
			// followed by "and 3 more".
			int count = 0;
			AppendItems( sb, folders, limit, ref count );
			AppendItems( sb, files, limit, ref count );

			if( files.Count + folders.Count > limit )
				sb.Append( string.Format( "\r\nand {0} more (not listed above)", files.Count + folders.Count - limit ) );
		}


		private static void AppendItems( StringBuilder sb, IList< string > paths, int limit, ref int count )
		{
			IEnumerator< string > en = paths.GetEnumerator();
			// The limit is checked before MoveNext, so no item is taken once the limit has been
			// reached.
			while( count < limit && en.MoveNext() )
			{
				string folder = en.Current;
				sb.Append( "\r\n   -- \"" ).Append( folder ).Append( "\"" );
				count ++;
			}
		}


		private static List< string > GetPathsListFromModelEntriesList( List< IModelEntry > itemsList, IModel model )
		{
			List< string > pathsList = new List< string >();
			string itemPath;
			foreach( IModelEntry item in itemsList )
			{
				itemPath = FilePath.CreatePath( item, model );
				// When no path can be built, the entry's display name is listed instead.
				if( itemPath == "" )
					itemPath = item.DisplayName;
				pathsList.Add( itemPath );
			}
			return pathsList;
		}


		private static List< string > GetPathsListFromTransferItemsList( IList< IFolderTransferItem > itemsList, bool remote )
		{
			List< string > pathsList = new List< string >();
			foreach( IFolderTransferItem item in itemsList )
			{
				pathsList.Add( remote ? item.RemotePath : item.LocalPath );
			}
			return pathsList;
		}


		private static List< string > GetPathsListFromTransferItemsList( IList< IFileTransferItem > itemsList, bool remote )
		{
			List< string > pathsList = new List< string >();
			foreach( IFileTransferItem item in itemsList )
			{
				pathsList.Add( remote ? item.RemotePath : item.LocalPath );
			}
			return pathsList;
		}


		/// <summary>
		/// A visitor that sorts entries into files and folders through their Accept calls. Entries
		/// that call neither Visit method are not collected.
		/// </summary>
		private class FileFolderRecognizer : IModelEntryVisitor
		{
			public void Visit( IFile file )
			{
				files.Add( file );
			}
			public void Visit( IFolder folder )
			{
				folders.Add( folder );
			}

			public List< IModelEntry > Folders
			{
				get { return folders; }
			}

			public List< IModelEntry > Files
			{
				get { return files; }
			}

			private List< IModelEntry > folders = new List< IModelEntry >();
			private List< IModelEntry > files = new List< IModelEntry >();
		}
	}
}
