/*
 * Declares the client-side calls of the web service: opening a session with user name and password
 * or with a ticket, browsing and searching folders and files, reading and writing metadata, and
 * managing distributions. Open and OpenWithTicket return session data; GetServer and the Url
 * property need no session, and every other method takes a session Guid as its first argument.
 * Listings come in pairs of a count call and a windowed call taking index and length, such as
 * GetFolderCount with GetFolders. Proxy setup comes from IProxiableWebService.
 */
using System;
using NORSALIO.Config;

namespace NORSALIO.WS.Services
{
    /// <summary>
    /// Client-side interface for the web service.
    /// </summary>
    public interface IFTHService : IProxiableWebService
    {
        // Session methods
        NORSALIOSessionData Open(
            string userName,
            string password,
            int applicationId);

        /// <summary>
        /// Needs only the session, unlike the other folder queries, which need a folder ID.
        /// </summary>
        NORSALIOFolderData GetRootFolder(
            System.Guid sessionID);

        /// <summary>
        /// Pairs with GetFolders, so a caller can learn the total before requesting windows.
        /// </summary>
        int GetFolderCount(
            System.Guid sessionID,
            int parentFolderID);

        /// <summary>
        /// Returns one window of child folders, chosen by index and length.
        /// </summary>
        NORSALIOFolderData[] GetFolders(
            System.Guid sessionID,
            int parentFolderID,
            int index,
            int length);

        /// <summary>
        /// Pairs with GetFiles in the same way GetFolderCount pairs with GetFolders.
        /// </summary>
        int GetFileCount(
            System.Guid sessionID,
            int parentFolderID);

        NORSALIOFileData[] GetFiles(
            System.Guid sessionID,
            int parentFolderID,
            int index,
            int length);

        /// <summary>
        /// Moves a whole list of folders to one destination in a single call.
        /// </summary>
        void MoveFolders(
            System.Guid sessionID,
            int[] folderIDList,
            int destinationFolderID);

        /// <summary>
        /// Moves a whole list of files to one destination in a single call.
        /// </summary>
        void MoveFiles(
            System.Guid sessionID,
            int[] fileIDList,
            int destinationFolderID);

        /// <summary>
        /// Returns metadata items for a folder; items are written through SaveFolderMetadata or
        /// CreateFolderMetadata.
        /// </summary>
        NORSALIOFolderMetadataItemData[] GetFolderMetadata(
            System.Guid sessionID,
            int folderID);

        NORSALIOFileMetadataItemData[] GetFileMetadata(
            System.Guid sessionID,
            int fileID);

        /// <summary>
        /// Returns log entries for one folder, sharing the item type used for files.
        /// </summary>
        NORSALIOFileSystemLogItemData[] GetFolderFilesystemLog(
            System.Guid sessionID,
            int folderID);

        NORSALIOFileSystemLogItemData[] GetFileFilesystemLog(
            System.Guid sessionID,
            int fileID);

        /// <summary>
        /// Returns the permission list for one folder.
        /// </summary>
        NORSALIOPermissionListItemData[] GetFolderPermissionList(
            System.Guid sessionID,
            int folderID);

        /// <summary>
        /// Looks up a single user by ID within the session.
        /// </summary>
        NORSALIOUserData GetUser(
            System.Guid sessionID,
            int userID);

        NORSALIOFolderData GetFolder(
            System.Guid sessionID,
            int folderID);

        NORSALIOFileData GetFile(
            System.Guid sessionID,
            int fileID);

        /// <summary>
        /// Looks up a single user group by ID.
        /// </summary>
        NORSALIOUserGroupData GetUserGroup(
            System.Guid sessionID,
            int userGroupID);

        // distribution methods
        int GetDistributionCount(
            System.Guid sessionID);

        NORSALIODistributionData GetDistribution(
            System.Guid sessionID,
            int distributionID);

        /// <summary>
        /// Windowed listing that pairs with GetDistributionCount, like the folder and file
        /// listings.
        /// </summary>
        NORSALIODistributionData[] GetDistributions(
            System.Guid sessionID,
            int index,
            int length);

        NORSALIOFolderData[] GetDistributionFolders(
            System.Guid sessionID,
            int distributionID);

        NORSALIOFileData[] GetDistributionFiles(
            System.Guid sessionID,
            int distributionID);

        /// <summary>
        /// The recipient type is a plain int, also taken by AddDistributionRecipient.
        /// </summary>
        NORSALIORecipientData[] GetDistributionRecipients(
            System.Guid sessionID,
            int distributionID,
            int recipientType);

        /// <summary>
        /// Creates a distribution in one call: message and secure message with password, expiry
        /// date, notify and HTML flags, three recipient email lists, and the folder and file IDs it
        /// contains.
        /// </summary>
        NORSALIODistributionData CreateDistribution2(
            System.Guid sessionID,
            string subject,
            string message,
            string secureMessage,
            string password,
            DateTime expire,
            bool notify,
            bool isHTML,
            string[] toEmailList,
            string[] ccEmailList,
            string[] bccEmailList,
            int[] folderIDList,
            int[] fileIDList);

        /// <summary>
        /// Removes folders, files and recipients by ID, adds recipients by email, and sets a new
        /// expiry, all in one call.
        /// </summary>
        void ModifyDistribution(
            System.Guid sessionID,
            int distributionID,
            int[] removeFolderIDList,
            int[] removeFileIDList,
            int[] removeRecipientIDList,
            string[] addToEmailList,
            string[] addCCEmailList,
            string[] addBCCEmailList,
            DateTime dateExpire);

        void DeleteDistribution(
            System.Guid sessionID,
            int distributionID);

        /// <summary>
        /// Adds one recipient by email and returns that recipient's data.
        /// </summary>
        NORSALIORecipientData AddDistributionRecipient(
            System.Guid sessionID,
            int distributionID,
            string email,
            int recipientType);

        void RemoveDistributionFolder(
            System.Guid sessionID,
            int distributionID,
            int folderID);

        void RemoveDistributionFile(
            System.Guid sessionID,
            int distributionID,
            int fileID);

        /// <summary>
        /// Takes only the recipient ID, with no distribution ID.
        /// </summary>
        void RemoveDistributionRecipient(
            System.Guid sessionID,
            int recipientID);

        /// <summary>
        /// Applies one given expiry date to every listed distribution.
        /// </summary>
        void ExpireDistributions(
            System.Guid sessionID,
            int[] distributionIDList,
            DateTime dateExpire);

        /// <summary>
        /// Takes no date, unlike ExpireDistributions, and returns a DateTime.
        /// </summary>
        DateTime ExpireDistributionsNow(
            System.Guid sessionID,
            int[] distributionIDList);

        // Manage folder methods
        NORSALIOFolderData CreateFolder(
            Guid sessionID,
            int parentFolderID,
            string name);

        /// <summary>
        /// Takes a metadata name and an untyped data object, like the other metadata writers.
        /// </summary>
        NORSALIOFileMetadataItemData SaveFileMetadata(
            Guid sessionID,
            int fileID,
            string name,
            object data);

        NORSALIOFolderMetadataItemData SaveFolderMetadata(
            Guid sessionID,
            int folderID,
            string name,
            object data);

        NORSALIOFileMetadataItemData CreateFileMetadata(
            Guid sessionID,
            int fileID,
            string name,
            object data);

        /// <summary>
        /// Looks up a folder by name inside one parent folder.
        /// </summary>
        NORSALIOFolderData GetFolderByName(
            Guid sessionID,
            int parentFolderID,
            string name);

        NORSALIOFileData GetFileByName(
            Guid sessionID,
            int parentFolderID,
            string name);

        /// <summary>
        /// Returns the size as a long rather than an int.
        /// </summary>
        long GetFolderSize(
            Guid sessionID,
            int folderID);

        NORSALIOFolderMetadataItemData CreateFolderMetadata(
            Guid sessionID,
            int folderID,
            string name,
            object data);

        // URL
        string Url
        {
            // The service address, readable and writable at run time.
            get; set;
        }

        // Manage file methods
        void DeleteFile(
            Guid sessionID,
            int fileID);

        /// <summary>
        /// Returns folder data, whereas DeleteFile returns nothing.
        /// </summary>
        NORSALIOFolderData DeleteFolder(
            Guid sessionID,
            int folderID);

        /// <summary>
        /// The only call besides Open and OpenWithTicket that takes no session.
        /// </summary>
        NORSALIOServerData GetServer();

        /// <summary>
        /// Opens a session from a ticket string instead of a user name and password.
        /// </summary>
        NORSALIOSessionData OpenWithTicket(
            string ticket,
            int applicationID);

        /// <summary>
        /// Searches folders by a string and returns one paged result selected by index and length.
        /// </summary>
        NORSALIOFolderSearchPagingData SearchForFolders2(
            Guid sessionID,
            string searchString,
            int index,
            int length);

        NORSALIOFileSearchPagingData SearchForFiles2(
            Guid sessionID,
            string searchString,
            int index,
            int length);
    }
}
