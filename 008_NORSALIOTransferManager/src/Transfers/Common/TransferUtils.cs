using System;
using System.IO;
using System.Collections;
using System.Text;

using System.Web.Services.Protocols;

using NORSALIO.Browser.Model.THRU;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Download;

using NORSALIO.WS;

using Debug = System.Diagnostics.Debug;


namespace NORSALIO.TransferManager.Transfers.Common
{

	/// <summary>
	/// Provides common utilities used by upload/download transfers.
	/// </summary>
	public class TransferUtils : ITransferUtils
	{
		/// <summary>
		/// Builds the two-way map between TransferStatus values and the names written to the saved
		/// queue file; renaming an entry breaks reading queues saved earlier.
		/// </summary>
		static TransferUtils()
		{
			statusDescriptions = new Hashtable();
			statusDescriptions.Add(TransferStatus.ABORTED_BY_USER, "AbortedByUser");
			statusDescriptions.Add(TransferStatus.ABORTED_ON_ERROR, "AbortedOnError");
			statusDescriptions.Add(TransferStatus.ACTIVE, "Active");
			statusDescriptions.Add(TransferStatus.COMPLETED, "Completed");
			statusDescriptions.Add(TransferStatus.COMPLETED_WITH_ERRORS, "CompletedWithErrors");
			statusDescriptions.Add(TransferStatus.PENDING, "Pending");
			statusDescriptions.Add(TransferStatus.PREPARING, "Preparing");
		}

		public TransferUtils(IFTHWebServiceFactory serviceFactory, IFileSystemUtils fileSystemUtils)
		{
			this.serviceFactory = serviceFactory;
			this.fsUtils = fileSystemUtils;
		}

		/// <summary>
		/// A SoapException from fetching the folder is reported as UploadForbiddenException, so
		/// callers never see the server error for a bad folder id.
		/// </summary>
		public void CheckCanUpload(IServerKey serverKey, int folderId, bool silent)
		{
			try
			{			
				CheckCanUpload(GetNorsalioFolderById(folderId, serverKey, silent));
			}
			catch (SoapException)
			{
				// WSExceptions.SystemError occurs when upload is forbidden
				// because of incorrect folder id. Errors of other types are rethrown.
				throw new UploadForbiddenException();
			}
		}

		private void CheckCanUpload(THRUFolder targetFolder)
		{
			if (!IsUploadable(targetFolder))
				throw new UploadForbiddenException();
		}
		
		/// <summary>
		/// Returns a folder having specified id.
		/// </summary>
		/// <param name="folderId"> An id of a folder to return. </param>
		/// <exception cref="SoapException">
		/// No folder exists with specified id, or the server denies folder access.
		/// </exception>
		/// <returns></returns>
		private THRUFolder GetNorsalioFolderById(int folderId, IServerKey serverKey, bool silent)
		{
			Debug.Assert(!serverKey.IsDefault);
			IFTHWebService wss = 
				silent ? GetSilentService(serverKey) : GetInteractiveService(serverKey); 
			return THRUFolder.FromData(wss.GetFolder(folderId));
		}

		/// <summary>
		/// Joins folder names retrieved from 
		/// over an array into string in path form
		/// (e.g. \dir1\dir2\myDir).
		/// </summary>
		/// <param name="folderPath">An array of folder names.</param>
		/// <returns></returns>
		public static string ConstructReadableFolderPath(NORSALIOFolderData[] folderPath)
		{
			StringBuilder fp = new StringBuilder();
			foreach (NORSALIOFolderData folder in folderPath)
			{
				fp.Append("\\").Append(folder.Name);
			}
			return fp.ToString();
		}
		
		public static string GetCorrectedFileName(string name)
		{
			return name.StartsWith(".") ? name.Substring(1) : name;
		}



		
		/// <summary>
		/// Returns the existing folder of the same name instead of failing, so repeated uploads
		/// into the same target reuse it.
		/// </summary>
		public NORSALIOFolderData GetOrCreateFolder(IServerKey server, int remoteFolderId, string name)
		{
			Debug.Assert(!server.IsDefault);
			// A leading dot is dropped before the name reaches the server, e.g. ".cache" becomes
			// "cache"; only one dot is removed.
			string fName = RemoveFirstDot(name);

			IFTHWebService wss = GetSilentService(server);
			try
			{
				CheckCanUpload(server, remoteFolderId, true);
				return wss.CreateFolder(remoteFolderId, fName);
			}
			catch (SoapException exception)
			{
				// Only the "already exists" server error is turned into a lookup; every other SOAP
				// error propagates unchanged.
				if (ServerError.FromSoap(exception).FolderAlreadyExists)
				{
					return wss.GetFolderByName(remoteFolderId, fName);
				}
				throw;
			}
		}

		/// <summary>
		/// Unlike GetOrCreateFolder, a name clash gives a new sibling with a numbered suffix rather
		/// than the existing folder.
		/// </summary>
		public NORSALIOFolderData CreateFolder(IServerKey server, int remoteFolderId, string name)
		{
			Debug.Assert(!server.IsDefault);
			string fName = RemoveFirstDot(name);
            
			CheckCanUpload(server, remoteFolderId, true);
			return CreateFolder(GetSilentService(server), remoteFolderId, fName, 0);
		}

		/// <summary>
		/// Tries "name", then "name[1]", "name[2]" and so on until the server accepts one. The
		/// suffix is appended to the bare name each time, never stacked, so a clash on "docs[1]"
		/// leads to "docs[2]", not "docs[1][2]". There is one recursion level per clash.
		/// </summary>
		private static NORSALIOFolderData CreateFolder(IFTHWebService service, int remoteFolderId, string name, int suffix)
		{
			string fName = name;
			if (suffix != 0)
				fName += "[" + suffix + "]";

			try
			{
				return service.CreateFolder(remoteFolderId, fName);
			}
			catch (SoapException exception)
			{
				if (ServerError.FromSoap(exception).FolderAlreadyExists)
				{
					return CreateFolder(service, remoteFolderId, name, ++suffix);
				}
				throw;
			}
		}

		private static string RemoveFirstDot(string name)
		{
			string fName = name;
			if (name.StartsWith("."))             
				fName = name.Substring(1);
			return fName;
		}

        
		/// <summary>
		/// Tests if upload to the given folder is allowed (user has upload permission).
		/// </summary>
		/// <param name="folder"> The folder to test. </param>
		/// <returns></returns>
		public static bool IsUploadable(THRUFolder folder)
		{
			return PermissionUtil.HasPermission(folder, NORSALIOPermissions.CREATE);
		}

		/// <summary>
		/// Removes path from a fully-qualified file name.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static string ExtractShortName(string name)
		{
			int i = name.LastIndexOfAny(new char[] { '\\', Path.DirectorySeparatorChar });

			return (i > -1) ? name.Substring(i + 1) : name;
		}

		private static Hashtable statusDescriptions;

		public static string GetTransferStatusDescription(TransferStatus status)
		{
			return (string)statusDescriptions[status];
		}

		/// <summary>
		/// Unknown or missing descriptions fall back to PENDING, so an unreadable status in the
		/// queue file leaves the item waiting to be transferred again.
		/// </summary>
		public static TransferStatus GetTransferStatusFromDescription(string value)
		{
			// Linear scan of the map values; the table holds only seven entries.
			IDictionaryEnumerator en = statusDescriptions.GetEnumerator();
			while (en.MoveNext())
			{
				if ((string)en.Value == value)
					return (TransferStatus)en.Key;
			}
			return TransferStatus.PENDING;
		}

		public void CheckCanDownload(IServerKey serverKey, int folderId, bool silent)
		{
			THRUFolder destination = GetNorsalioFolderById(folderId, serverKey, silent);
			if (!IsDownloadable(destination))
				throw new DownloadForbiddenException();
		}

		public static bool IsDownloadable(THRUFolder folder)
		{
			return PermissionUtil.HasPermission(folder, NORSALIOPermissions.DOWNLOAD);
		}

		public static bool IsDownloadable(THRUFile file)
		{
			return PermissionUtil.HasPermission(file, NORSALIOPermissions.DOWNLOAD);
		}

		public long GetFolderSize(IServerKey server, int id, bool silent)
		{
			IFTHWebService wss = 
				silent ? GetSilentService(server) : GetInteractiveService(server); 
			return wss.GetFolderSize(id);
		}

		/// <summary>
		/// The check is a single snapshot, so space taken up after it is not accounted for.
		/// </summary>
		public void CheckEnoughSpace(ITransferItem item)
		{
			long freeDiskSpace = fsUtils.GetAvailableSpace(item.DestinationPath);
			if (item.Size > freeDiskSpace)
				throw new NotEnoughSpaceException(freeDiskSpace, item.Size);
		}

		public void CheckVersionNotModified(IServerKey server, int fileId, FileVersionInfo versionInfo)
		{
			NORSALIOFileData data = GetSilentService(server).GetFile(fileId);
			// Both the version number and the modification date must match; a change to either one
			// stops the download.
			if (data.Version != versionInfo.Version || data.DateModified != versionInfo.DateModified)
				throw new VersionConflictException			
					("Download of the following file has been stopped\r\n" +  
					"because this file has been concurrently updated on the server.");
		}

		public void CheckUploadTargetFolderValid(IServerKey serverKey, int folderId)
		{
			// Silent service: this validation never prompts the user.
			THRUFolder folder = GetNorsalioFolderById(folderId, serverKey, true);
			CheckCanUpload(folder);
			CheckNotDeleted(folder);
		}

		
		public void CheckNotDeleted(ITransferItem item)
		{
			IFTHWebService wss = GetSilentService(item.Server);

            // The errors checked for below can be occur in three cases:
			// - server item is deleted
			// - server item is moved
			// - user doesn't have modify permission for server item & its parent
			// The third case wouldn't occur after refine selection for upload/download.
			// The second case is rare. Thus the exception is generally thrown in the first case.

			// Parent folder id of root items of transfer queue can be equal to zero 
			// (the root's virtual parent id); id of downloaded file is equal to zero too.
			// Deleted item notification is discarded for such transfer items.

			if (item.Id > 0)
			{
				// Both checks are plain ifs, so an item implementing both interfaces is checked as
				// a folder and as a file.
				if (item is IFolderTransferItem)
				{
					NORSALIOFolderData data = wss.GetFolder(item.Id);
					ThrowItemDeletedIfNeeded(data.IsDeleted);
				}
				if (item is IFileTransferItem)
				{
					NORSALIOFileData data = wss.GetFile(item.Id);
					ThrowItemDeletedIfNeeded(data.IsDeleted);
				}
			}
		}

		public NORSALIOFileData GetNorsalioFile(IServerKey server, int id)
		{
			Debug.Assert(!server.IsDefault);
			try
			{
				return GetSilentService(server).GetFile(id);
			}
			catch (SoapException e)
			{
				throw new NORSALIOFileNotFoundException("File not found on the Thru server.", e);
			}
		}

		private static void ThrowItemDeletedIfNeeded(bool deleted)
		{
			if (deleted)
				throw new TransferItemDeletedException();
		}

		private void CheckNotDeleted(THRUFolder folder)
		{
			if (folder.Data.IsDeleted)
			{
				string msg = "Folder {0} has been deleted in a concurrent session";
				throw new FolderDeletedException(
					String.Format(msg, folder.Name));
			}
		}


		public NORSALIOFolderData GetNorsalioFolderById(IServerKey server, int folderId)
		{
			Debug.Assert(!server.IsDefault);
			try
			{
				return GetSilentService(server).GetFolder(folderId);
			}
			catch (SoapException e)
			{
				throw new NORSALIOFileNotFoundException("Folder not found on the Thru server.", e);
			}
		}
        
		public NORSALIOFileData GetNorsalioFileById(IServerKey server, int id)
		{
			Debug.Assert(!server.IsDefault);
			return GetSilentService(server).GetFile(id);
		}

		private IFTHWebService GetInteractiveService(IServerKey server)
		{
			return serviceFactory.CreateWebService(server);
		}

		private IFTHWebService GetSilentService(IServerKey serverKey)
		{
			return serviceFactory.CreateSilentWebService(serverKey);
		}

		/// <summary>
		/// Throws instead of returning a bool; callers that test for a download target must catch
		/// DirectoryNotFoundException.
		/// </summary>
		public static void CanDownloadItemToLocalFolder(ITransferItem item)
		{
			if (!Directory.Exists(item.DestinationPath))
			{
				throw new DirectoryNotFoundException();
			}
		}

		private IFTHWebServiceFactory serviceFactory;
		private IFileSystemUtils fsUtils;
	}
}
