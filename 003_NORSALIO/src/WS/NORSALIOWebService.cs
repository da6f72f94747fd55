/*
 * Client-side proxy for the remote service. Each operation forwards to the injected IWSInvoker,
 * passing the current server key, the remote operation name as a string, a flag and the arguments
 * in order, then casts the untyped result to the expected type. The flag is true for each
 * forwarded call except GetServer. Path results are normalised to rooted backslash form by
 * AdjustFullPath, and session data goes through a separate invoker method. Beyond the server key
 * the object keeps no state of its own.
 */
using System;

using NORSALIO.WS.Exceptions;
using NORSALIO.Common;
using NORSALIO.WS;

namespace NORSALIO.WS {
    public class NORSALIOWebService : IFTHWebService {
        /// <summary>
        /// Remote calls and exception conversion happen in the invoker; this class only supplies
        /// operation names and arguments.
        /// </summary>
        private IWSInvoker invoker;

        /// <summary>
        /// Starts as ServerKeys.Default until replaced, and each call uses whatever key is set at
        /// that moment.
        /// </summary>
        public IServerKey Server {
            get { return server; }
            set { server = value; }
        }

        /// <summary>
        /// Stored on the invoker rather than here, so setting it changes the converter of the
        /// invoker this proxy was built with.
        /// </summary>
        public IWSExceptionConverter ExceptionsConverter {
            get { return invoker.ExceptionsConverter; }
            set { invoker.ExceptionsConverter = value; }
        }

        private IServerKey server = ServerKeys.Default;

        public NORSALIOWebService(IWSInvoker invoker) {
            this.invoker = invoker;
        }

        public NORSALIOSessionData GetSessionData() {
            // Uses the invoker's dedicated session call rather than Invoke, with the same server
            // key.
            return invoker.GetSessionData(server);
        }

        public NORSALIOFolderData GetRootFolder() {
            // The operation name is passed through unchanged, so it must match the remote method
            // name exactly. The cast throws InvalidCastException if the invoker returns another
            // type.
            return (NORSALIOFolderData)invoker.Invoke(server, "GetRootFolder", true);
        }

        public int GetFolderCount(int parentFolderID) {
            // Casting to int unboxes the returned object, so the invoker must return a boxed int
            // here. The same holds for the long and DateTime results further down.
            return (int)invoker.Invoke(server, "GetFolderCount", true, parentFolderID);
        }

        public NORSALIOFolderData[] GetFolders(int parentFolderID, int index, int length) {
            // index and length are passed through unchanged, leaving paging to the server.
            return (NORSALIOFolderData[])invoker.Invoke(server, "GetFolders", true, parentFolderID, index, length);
        }

        /// <summary>
        /// Turns a server path into a rooted backslash path: "a/b" and "/a/b" both become "\a\b",
        /// while null stays null.
        /// </summary>
        private string AdjustFullPath(string path) {
            if (path == null)
                return null;
            path = path.Replace('/', '\\');
            // At most one leading backslash is added; a path already starting with one is left as
            // it is.
            if (path[0] != '\\')
                path = '\\' + path;
            return path;
        }

        public string GetFolderPath(int folderID) {
            // The path from the server is normalised by AdjustFullPath before it is returned, as
            // in GetFilePath.
            return AdjustFullPath((string)invoker.Invoke(server, "GetFolderPath", true, folderID));
        }

        public int GetFileCount(int parentFolderID) {
            throw new NotImplementedException("If you want to use this method add test before!!!");
        }

        public NORSALIOFileData[] GetFiles(int parentFolderID, int index, int length) {
            return (NORSALIOFileData[])invoker.Invoke(server, "GetFiles", true, parentFolderID, index, length);
        }

        public string GetFilePath(int fileID) {
            return AdjustFullPath((string)invoker.Invoke(server, "GetFilePath", true, fileID));
        }

        public void MoveFolders(int[] folderIDList, int destinationFolderID) {
            invoker.Invoke(server, "MoveFolders", true, folderIDList, destinationFolderID);
        }

        public void MoveFiles(int[] fileIDList, int destinationFolderID) {
            invoker.Invoke(server, "MoveFiles", true, fileIDList, destinationFolderID);
        }

        public NORSALIOFolderMetadataItemData[] GetFolderMetadata(int folderID) {
            return (NORSALIOFolderMetadataItemData[])invoker.Invoke(server, "GetFolderMetadata", true, folderID);
        }

        public NORSALIOFileMetadataItemData[] GetFileMetadata(int fileID) {
            return (NORSALIOFileMetadataItemData[])invoker.Invoke(server, "GetFileMetadata", true, fileID);
        }

        public NORSALIOFileSystemLogItemData[] GetFolderFilesystemLog(int folderID) {
            return (NORSALIOFileSystemLogItemData[])invoker.Invoke(server, "GetFolderFilesystemLog", true, folderID);
        }

        public NORSALIOFileSystemLogItemData[] GetFileFilesystemLog(int fileID) {
            return (NORSALIOFileSystemLogItemData[])invoker.Invoke(server, "GetFileFilesystemLog", true, fileID);
        }

        public NORSALIOPermissionListItemData[] GetFolderPermissionList(int folderID) {
            return (NORSALIOPermissionListItemData[])invoker.Invoke(server, "GetFolderPermissionList", true, folderID);
        }

        public NORSALIOUserData GetUser(int userID) {
            return (NORSALIOUserData)invoker.Invoke(server, "GetUser", true, userID);
        }

        public NORSALIOFolderData GetFolder(int folderID) {
            return (NORSALIOFolderData)invoker.Invoke(server, "GetFolder", true, folderID);
        }

        public NORSALIOFileData GetFile(int fileID) {
            return (NORSALIOFileData)invoker.Invoke(server, "GetFile", true, fileID);
        }

        public NORSALIOUserGroupData GetUserGroup(int userGroupID) {
            return (NORSALIOUserGroupData)invoker.Invoke(server, "GetUserGroup", true, userGroupID);
        }

        public int GetDistributionCount() {
            throw new NotImplementedException("If you want to use this method add test before!!!");
        }

        public NORSALIODistributionData GetDistribution(int distributionID) {
            return (NORSALIODistributionData)invoker.Invoke(server, "GetDistribution", true, distributionID);
        }


        public NORSALIODistributionData[] GetDistributions(int index, int length) {
            return (NORSALIODistributionData[])invoker.Invoke(server, "GetDistributions", true, index, length);
        }

        public NORSALIOFolderData[] GetDistributionFolders(int distributionID) {
            return (NORSALIOFolderData[])invoker.Invoke(server, "GetDistributionFolders", true, distributionID);
        }

        public NORSALIOFileData[] GetDistributionFiles(int distributionID) {
            return (NORSALIOFileData[])invoker.Invoke(server, "GetDistributionFiles", true, distributionID);
        }

        public NORSALIORecipientData[] GetDistributionRecipients(int distributionID, int recipientType) {
            throw new NotImplementedException("If you want to use this method add test before!!!");
        }

        public NORSALIODistributionData CreateDistribution(string subject, string message, string password, DateTime expire, bool notify, bool isHTML, string[] toEmailList, string[] ccEmailList, string[] bccEmailList, int[] folderIDList, int[] fileIDList) {
            // The invoker receives the arguments positionally, so their order here must match the
            // remote operation. CreateDistribution2 takes the same list with secureMessage
            // inserted after message.
            return (NORSALIODistributionData)invoker.Invoke(server, "CreateDistribution", true, subject, message, password, expire, notify, isHTML, toEmailList, ccEmailList, bccEmailList, folderIDList, fileIDList);
        }

        public NORSALIODistributionData CreateDistribution2(
            string subject, string message, string secureMessage, 
            string password, DateTime expire, 
            bool notify, bool isHTML, 
            string[] toEmailList, string[] ccEmailList, string[] bccEmailList, 
            int[] folderIDList, int[] fileIDList) {

            return (NORSALIODistributionData)invoker.Invoke(
                server, "CreateDistribution2", true, 
                subject, message, secureMessage, 
                password, expire, 
                notify, isHTML, 
                toEmailList, ccEmailList, bccEmailList,
                folderIDList, fileIDList);

        }

        public void ModifyDistribution(int distributionID, int[] removeFolderIDList, int[] removeFileIDList, int[] removeRecipientIDList, string[] addToEmailList, string[] addCCEmailList, string[] addBCCEmailList, DateTime dateExpire) {
            // Removals, additions and the new expiry date are sent together in a single remote
            // call.
            invoker.Invoke(server, "ModifyDistribution", true, distributionID, removeFolderIDList, removeFileIDList, removeRecipientIDList, addToEmailList, addCCEmailList, addBCCEmailList, dateExpire);
        }

        public void DeleteDistribution(int distributionID) {
            invoker.Invoke(server, "DeleteDistribution", true, distributionID);
        }

        public NORSALIORecipientData AddDistributionRecipient(int distributionID, string email, int recipientType) {
            throw new NotImplementedException("If you want to use this method add test before!!!");
        }

        public void RemoveDistributionFolder(int distributionID, int folderID) {
            throw new NotImplementedException("If you want to use this method add test before!!!");
        }

        public void RemoveDistributionFile(int distributionID, int fileID) {
            throw new NotImplementedException("If you want to use this method add test before!!!");
        }

        public void RemoveDistributionRecipient(int recipientID) {
            throw new NotImplementedException("If you want to use this method add test before!!!");
        }

        public void ExpireDistributions(int[] distributionIDList, DateTime dateExpire) {
            throw new NotImplementedException("If you want to use this method add test before!!!");
        }

        public DateTime ExpireDistributionsNow(int[] distributionIdList) {
            // Returns the DateTime reported back by the invoker, unboxed from its result.
            return (DateTime)invoker.Invoke(server, "ExpireDistributionsNow", true, distributionIdList);
        }

        public NORSALIOFolderData CreateFolder(int parentFolderID, string name) {
            return (NORSALIOFolderData)invoker.Invoke(server, "CreateFolder", true, parentFolderID, name);
        }

        public NORSALIOFolderData GetFolderByName(int parentFolderID, string name) {
            return (NORSALIOFolderData)invoker.Invoke(server, "GetFolderByName", true, parentFolderID, name);
        }

        public NORSALIOFileData GetFileByName(int parentFolderID, string name) {
            return (NORSALIOFileData)invoker.Invoke(server, "GetFileByName", true, parentFolderID, name);
        }

        public long GetFolderSize(int folderID) {
            return (long)invoker.Invoke(server, "GetFolderSize", true, folderID);
        }

        public NORSALIOFileData SaveFile(NORSALIOFileData file) {
            return (NORSALIOFileData)invoker.Invoke(server, "SaveFile", true, file);
        }

        public NORSALIOFolderData SaveFolder(NORSALIOFolderData folder) {
            return (NORSALIOFolderData)invoker.Invoke(server, "SaveFolder", true, folder);
        }

        public NORSALIOFolderMetadataItemData CreateFolderMetadata(int folderID, string name, object data) {
            // data is passed as an untyped object, so its runtime type must be one the invoker can
            // send.
            return (NORSALIOFolderMetadataItemData)invoker.Invoke(server, "CreateFolderMetadata", true, folderID, name, data);
        }
        
        public NORSALIOFileMetadataItemData CreateFileMetadata(int fileID, string name, object data) {
            return (NORSALIOFileMetadataItemData)invoker.Invoke(server, "CreateFileMetadata", true, fileID, name, data);
        }

        public NORSALIOFolderData DeleteFolder(int folderID) {
            // Unlike DeleteFile, this returns a folder object from the invoker.
            return (NORSALIOFolderData)invoker.Invoke(server, "DeleteFolder", true, folderID);
        }

        public void DeleteFile(int fileID) {
            invoker.Invoke(server, "DeleteFile", true, fileID);
        }

        public NORSALIOFolderSearchPagingData SearchForFolders2(string searchString, int index, int length) {
            // Search results come back as a paging object rather than an array; index and length
            // choose the page.
            return (NORSALIOFolderSearchPagingData)invoker.Invoke(server, "SearchForFolders2", true, searchString, index, length);
        }

        public NORSALIOFileSearchPagingData SearchForFiles2(string searchString, int index, int length) {
            return (NORSALIOFileSearchPagingData)invoker.Invoke(server, "SearchForFiles2", true, searchString, index, length);
        }

        public NORSALIOServerData GetServer() {
            // The only call in this class made with the flag set to false.
            return (NORSALIOServerData)invoker.Invoke(server, "GetServer", false);
        }

        public NORSALIOFileMetadataItemData SaveFileMetadata(int fileID, string name, object data) {
            return (NORSALIOFileMetadataItemData)invoker.Invoke(server, "SaveFileMetadata", true, fileID, name, data);
        }

        public NORSALIOFolderMetadataItemData SaveFolderMetadata(int folderID, string name, object data) {
            return (NORSALIOFolderMetadataItemData)invoker.Invoke(server, "SaveFolderMetadata", true, folderID, name, data);
        }

        /// <summary>
        /// The invoker is not disposed here.
        /// </summary>
        public void Dispose() {
            /* do nothing */
        }
    }
}
