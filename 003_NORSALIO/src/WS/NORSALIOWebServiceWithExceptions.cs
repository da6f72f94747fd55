/*
 * Wraps another IFTHWebService and adds exception handling to two calls. Every member forwards to
 * the wrapped service with the same arguments and returns its result, except GetFolder and
 * GetFile. Those two check the returned item and throw FileFolderDeletedException when it is
 * marked deleted. GetFolder also turns an access-denied ServerError into
 * FolderNotAvailableException. The Server and ExceptionsConverter properties read and write
 * straight through, so they are shared with the wrapped service rather than copied.
 */
using System;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.WS {
	internal class NORSALIOWebServiceWithExceptions : IFTHWebService {
		/// <summary>
		/// The inner service that does the real work; the wrapper keeps no other state.
		/// </summary>
		private IFTHWebService service;

		/// <summary>
		/// Stores the given service as is; a later change to its Server or ExceptionsConverter is
		/// seen through this wrapper too.
		/// </summary>
		public NORSALIOWebServiceWithExceptions(IFTHWebService service) {
			this.service = service;
		}

		/// <summary>
		/// From here on, one-line members pass their arguments through in the same order and let
		/// any exception from the inner call propagate unchanged.
		/// </summary>
		public NORSALIOSessionData GetSessionData() {return service.GetSessionData();}

		public NORSALIOFolderData GetRootFolder() {return service.GetRootFolder();}

		public int GetFolderCount(int parentFolderID) {return service.GetFolderCount(parentFolderID);}

		public NORSALIOFolderData[] GetFolders(int parentFolderID, int index, int length) {return service.GetFolders(parentFolderID, index, length);}

		public string GetFolderPath(int folderID) {return service.GetFolderPath(folderID);}

		public int GetFileCount(int parentFolderID) {return service.GetFileCount(parentFolderID);}

		public NORSALIOFileData[] GetFiles(int parentFolderID, int index, int length) {return service.GetFiles(parentFolderID, index, length);}

		public string GetFilePath(int fileID) {return service.GetFilePath(fileID);}

		public void MoveFolders(int[] folderIDList, int destinationFolderID) {service.MoveFolders(folderIDList, destinationFolderID);}

		public void MoveFiles(int[] fileIDList, int destinationFolderID) {service.MoveFiles(fileIDList, destinationFolderID);}

		public NORSALIOFolderMetadataItemData[] GetFolderMetadata(int folderID) {return service.GetFolderMetadata(folderID);}

		public NORSALIOFileMetadataItemData[] GetFileMetadata(int fileID) {return service.GetFileMetadata(fileID);}

		public NORSALIOFileSystemLogItemData[] GetFolderFilesystemLog(int folderID) {return service.GetFolderFilesystemLog(folderID);}

		public NORSALIOFileSystemLogItemData[] GetFileFilesystemLog(int fileID) {return service.GetFileFilesystemLog(fileID);}

		public NORSALIOPermissionListItemData[] GetFolderPermissionList(int folderID) {return service.GetFolderPermissionList(folderID);}

		public NORSALIOUserData GetUser(int userID) {return service.GetUser(userID);}

		/// <summary>
		/// Only this method and GetFile look at the returned item; the list and search methods such
		/// as GetFolders or SearchForFolders2 can still return items whose IsDeleted is set.
		/// </summary>
		public NORSALIOFolderData GetFolder(int folderID) {
			try {
				NORSALIOFolderData data = service.GetFolder(folderID);
				// A deleted folder comes back from the server as data with IsDeleted set, so the
				// check turns it into an exception. The constructor argument is true here and
				// false in GetFile, which tells the folder case from the file case.
				if (data.IsDeleted)
					throw new FileFolderDeletedException(true);
				return data;
			} catch (ServerError e) {
				// A server-side access denial on a folder is reported to callers as
				// FolderNotAvailableException.
				if (e.AccessDenied) throw new FolderNotAvailableException();
				// Any other ServerError is rethrown with the bare throw statement, which keeps its
				// original stack trace.
				throw;
			}
		}

		/// <summary>
		/// Unlike GetFolder there is no try block, so an access-denied ServerError for a file
		/// reaches the caller as the ServerError itself.
		/// </summary>
		public NORSALIOFileData GetFile(int fileID) {
			NORSALIOFileData file = service.GetFile(fileID);
			// A deleted file is rejected the same way as a deleted folder, with false passed to
			// mark the file case.
			if (file.IsDeleted)
				throw new FileFolderDeletedException(false);
			return file;
		}

		public NORSALIOUserGroupData GetUserGroup(int userGroupID) {return service.GetUserGroup(userGroupID);}

		public int GetDistributionCount() {return service.GetDistributionCount();}

		public NORSALIODistributionData GetDistribution(int distributionID) {return service.GetDistribution(distributionID);}

		public NORSALIODistributionData[] GetDistributions(int index, int length) {return service.GetDistributions(index, length);}

		public NORSALIOFolderData[] GetDistributionFolders(int distributionID) {return service.GetDistributionFolders(distributionID);}

		public NORSALIOFileData[] GetDistributionFiles(int distributionID) {return service.GetDistributionFiles(distributionID);}

		public NORSALIORecipientData[] GetDistributionRecipients(int distributionID, int recipientType) {return service.GetDistributionRecipients(distributionID, recipientType);}

		/// <summary>
		/// All eleven arguments, including the three recipient lists and the folder and file ID
		/// lists, are forwarded unchanged.
		/// </summary>
		public NORSALIODistributionData CreateDistribution(string subject, string message, string password, DateTime expire, bool notify, bool isHTML, string[] toEmailList, string[] ccEmailList, string[] bccEmailList, int[] folderIDList, int[] fileIDList) {
			return service.CreateDistribution(subject, message, password, expire, notify, isHTML, toEmailList, ccEmailList, bccEmailList, folderIDList, fileIDList);
		}

		/// <summary>
		/// Same as CreateDistribution but with secureMessage passed in third position; the argument
		/// order must match the inner service's signature.
		/// </summary>
		public NORSALIODistributionData CreateDistribution2(string subject, string message, string secureMessage, string password, DateTime expire, bool notify, bool isHTML, string[] toEmailList, string[] ccEmailList, string[] bccEmailList, int[] folderIDList, int[] fileIDList) {
			return service.CreateDistribution2(subject, message, secureMessage, password, expire, notify, isHTML, toEmailList, ccEmailList, bccEmailList, folderIDList, fileIDList);
		}

		/// <summary>
		/// The remove lists and add lists are forwarded as given, along with the new expiry date.
		/// </summary>
		public void ModifyDistribution(int distributionID, int[] removeFolderIDList, int[] removeFileIDList, int[] removeRecipientIDList, string[] addToEmailList, string[] addCCEmailList, string[] addBCCEmailList, DateTime dateExpire) {
			service.ModifyDistribution(distributionID, removeFolderIDList, removeFileIDList, removeRecipientIDList, addToEmailList, addCCEmailList, addBCCEmailList, dateExpire);
		}

		public void DeleteDistribution(int distributionID) {service.DeleteDistribution(distributionID);}

		public NORSALIORecipientData AddDistributionRecipient(int distributionID, string email, int recipientType) {return service.AddDistributionRecipient(distributionID, email, recipientType);}

		public void RemoveDistributionFolder(int distributionID, int folderID) {service.RemoveDistributionFolder(distributionID, folderID);}

		public void RemoveDistributionFile(int distributionID, int fileID) {service.RemoveDistributionFile(distributionID, fileID);}

		public void RemoveDistributionRecipient(int recipientID) {service.RemoveDistributionRecipient(recipientID);}

		public void ExpireDistributions(int[] distributionIDList, DateTime dateExpire) {service.ExpireDistributions(distributionIDList, dateExpire);}

		/// <summary>
		/// Returns whatever DateTime the inner service reports for the expiry.
		/// </summary>
		public DateTime ExpireDistributionsNow(int[] distributionIdList) {return service.ExpireDistributionsNow(distributionIdList);}

		public NORSALIOFolderData CreateFolder(int parentFolderID, string name) {return service.CreateFolder(parentFolderID,name);}

		public NORSALIOFolderData GetFolderByName(int parentFolderID, string name) {return service.GetFolderByName(parentFolderID, name);}

		public NORSALIOFileData GetFileByName(int parentFolderID, string name) {return service.GetFileByName(parentFolderID, name);}

		public long GetFolderSize(int folderID) {return service.GetFolderSize(folderID);}

		public NORSALIOFileData SaveFile(NORSALIOFileData file) {return service.SaveFile(file);}

		public NORSALIOFolderData SaveFolder(NORSALIOFolderData folder) {return service.SaveFolder(folder);}

		public NORSALIOFolderMetadataItemData CreateFolderMetadata(int folderID, string name, object data) {return service.CreateFolderMetadata(folderID, name, data);}

		public NORSALIOFileMetadataItemData CreateFileMetadata(int fileID, string name, object data) {return service.CreateFileMetadata(fileID, name, data);}

		public NORSALIOFolderData DeleteFolder(int folderID) {return service.DeleteFolder(folderID);}

		public void DeleteFile(int fileID) {service.DeleteFile(fileID);}

		public NORSALIOFolderSearchPagingData SearchForFolders2(string searchString, int index, int length) {return service.SearchForFolders2(searchString, index, length);}

		public NORSALIOFileSearchPagingData SearchForFiles2(string searchString, int index, int length) {return service.SearchForFiles2(searchString, index, length);}

		public NORSALIOServerData GetServer() {return service.GetServer();}

		public NORSALIOFileMetadataItemData SaveFileMetadata(int fileID, string name, object data) {return service.SaveFileMetadata(fileID, name, data);}

		public NORSALIOFolderMetadataItemData SaveFolderMetadata(int folderID, string name, object data) {return service.SaveFolderMetadata(folderID, name, data);}

		/// <summary>
		/// Setting this changes the Server of the wrapped service itself, since the value is not
		/// kept here.
		/// </summary>
		public IServerKey Server {
			get {
				return service.Server;
			}
			set {
				service.Server = value;
			}
		}

		/// <summary>
		/// Reads and writes go to the wrapped service, so a converter set through this wrapper also
		/// applies to calls made directly on the inner service.
		/// </summary>
		public IWSExceptionConverter ExceptionsConverter {
			get {
				return service.ExceptionsConverter;
			}
			set {
				service.ExceptionsConverter = value;
			}
		}
	}
}
