using System;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.WS {
	/// <summary>
	/// The web-service calls of one server, without the session ID: the implementation adds it.
	/// </summary>
	public interface IFTHWebService {
		NORSALIOSessionData GetSessionData();
		NORSALIOFolderData GetRootFolder();
		int GetFolderCount(int parentFolderID);
		NORSALIOFolderData[] GetFolders(int parentFolderID, int index, int length);
		string GetFolderPath(int folderID);
		int GetFileCount(int parentFolderID);
		NORSALIOFileData[] GetFiles(int parentFolderID, int index, int length);
		string GetFilePath(int fileID);
		void MoveFolders(int[] folderIDList, int destinationFolderID);
		void MoveFiles(int[] fileIDList, int destinationFolderID);
		NORSALIOFolderMetadataItemData[] GetFolderMetadata(int folderID);
		NORSALIOFileMetadataItemData[] GetFileMetadata(int fileID);
		NORSALIOFileSystemLogItemData[] GetFolderFilesystemLog(int folderID);
		NORSALIOFileSystemLogItemData[] GetFileFilesystemLog(int fileID);
		NORSALIOPermissionListItemData[] GetFolderPermissionList(int folderID);
		NORSALIOUserData GetUser(int userID);
		NORSALIOFolderData GetFolder(int folderID);
		/// <summary>
		/// AttachmentSizeCalculator takes a remote file's size from the Size of this result.
		/// </summary>
		NORSALIOFileData GetFile(int fileID);
		NORSALIOUserGroupData GetUserGroup(int userGroupID);
		int GetDistributionCount();
		NORSALIODistributionData GetDistribution(int distributionID);
		NORSALIODistributionData[] GetDistributions(int index, int length);
		NORSALIOFolderData[] GetDistributionFolders(int distributionID);
		NORSALIOFileData[] GetDistributionFiles(int distributionID);
		NORSALIORecipientData[] GetDistributionRecipients(int distributionID, int recipientType);
		NORSALIODistributionData CreateDistribution(string subject, string message, string password, DateTime expire, bool notify, bool isHTML, string[] toEmailList, string[] ccEmailList, string[] bccEmailList, int[] folderIDList, int[] fileIDList);
		/// <summary>
		/// Like CreateDistribution, with secureMessage inserted before password. The string
		/// parameters are positional, so a call written for one order silently swaps text in the
		/// other.
		/// </summary>
		NORSALIODistributionData CreateDistribution2(string subject, string message, string secureMessage, string password, DateTime expire, bool notify, bool isHTML, string[] toEmailList, string[] ccEmailList, string[] bccEmailList, int[] folderIDList, int[] fileIDList);
		/// <summary>
		/// Removals, additions and the new expiry date all go in this single call.
		/// </summary>
		void ModifyDistribution(int distributionID, int[] removeFolderIDList, int[] removeFileIDList, int[] removeRecipientIDList, string[] addToEmailList, string[] addCCEmailList, string[] addBCCEmailList, DateTime dateExpire);
		void DeleteDistribution(int distributionID);
		NORSALIORecipientData AddDistributionRecipient(int distributionID, string email, int recipientType);
		void RemoveDistributionFolder(int distributionID, int folderID);
		void RemoveDistributionFile(int distributionID, int fileID);
		void RemoveDistributionRecipient(int recipientID);
		void ExpireDistributions(int[] distributionIDList, DateTime dateExpire);
		DateTime ExpireDistributionsNow(int[] distributionIdList);
		NORSALIOFolderData CreateFolder(int parentFolderID, string name);
		NORSALIOFolderData GetFolderByName(int parentFolderID, string name);
		NORSALIOFileData GetFileByName(int parentFolderID, string name);
		/// <summary>
		/// long, matching AttachmentSizeCalculator.Size; used there for remote folders.
		/// </summary>
		long GetFolderSize(int folderID);
		NORSALIOFileData SaveFile(NORSALIOFileData file);
		NORSALIOFolderData SaveFolder(NORSALIOFolderData folder);
		NORSALIOFolderMetadataItemData CreateFolderMetadata(int folderID, string name, object data);
		NORSALIOFileMetadataItemData CreateFileMetadata(int fileID, string name, object data);
		NORSALIOFolderData DeleteFolder(int folderID);
		void DeleteFile(int fileID);
		NORSALIOFolderSearchPagingData SearchForFolders2(string searchString, int index, int length);
		NORSALIOFileSearchPagingData SearchForFiles2(string searchString, int index, int length);
		NORSALIOServerData GetServer();
		NORSALIOFileMetadataItemData SaveFileMetadata(int fileID, string name, object data);
		NORSALIOFolderMetadataItemData SaveFolderMetadata(int folderID, string name, object data);

		/// <summary>
		/// Settable, so the server an instance talks to can change after creation.
		/// </summary>
		IServerKey Server { get; set; }

		IWSExceptionConverter ExceptionsConverter { get; set; }
	}
}
