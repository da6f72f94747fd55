using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.Exceptions;
using NORSALIO.Config;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.Distribution
{
    /// <summary>
    /// The server folders of distributions: the outbox (the custom folder of the settings, else the
    /// 'Outbox' subfolder of the user's home folder) and one folder per distribution inside it.
    /// </summary>
    public class DistributionFolderUtil
    {
        private const string DEFAULT_OUTBOX = "Outbox";

        public string IdentifyOutbox(IConfigurationModel config, IFTHWebService service)
        {
            if (config.IsCustomOutbox)
                return config.OutboxFolderPath;
            return service.GetFolderPath(HomeFolderId(service)) + "\\" + DEFAULT_OUTBOX;
        }

        public void EnsureUserHomeFolderExists(IFTHWebService service)
        {
            HomeFolderId(service);
        }

        /// <summary>
        /// Resolves the path from the root, creating the folders that are missing; returns the last.
        /// A server error on the way gives OutboxCreationException.
        /// </summary>
        public NORSALIOFolderData CreateOutbox(string outboxPath, IFTHWebService service)
        {
            List<string> names = PathResolver.GetPathComponents(outboxPath);
            try
            {
                NORSALIOFolderData folder = service.GetRootFolder();
                // The first component names the root itself.
                for (int i = 1; i < names.Count; i++)
                    folder = GetOrCreate(folder.FolderID, names[i], service);
                return folder;
            }
            catch (ServerError e)
            {
                throw new OutboxCreationException(e);
            }
        }

        /// <summary>
        /// The folder, or null when it no longer exists or cannot be read.
        /// </summary>
        public NORSALIOFolderData CheckFolderExists(int folderId, IFTHWebService service)
        {
            try
            {
                return service.GetFolder(folderId);
            }
            catch (ServerError)
            {
                return null;
            }
        }

        /// <summary>
        /// A new folder in the outbox named after the subject; "Subject (2)" and so on when taken.
        /// </summary>
        public NORSALIOFolderData CreateDistributionFolder(string subject, NORSALIOFolderData outbox, IFTHWebService service)
        {
            string name = subject;
            for (int i = 2; Exists(outbox.FolderID, name, service); i++)
                name = string.Format("{0} ({1})", subject, i);
            return service.CreateFolder(outbox.FolderID, name);
        }

        private static int HomeFolderId(IFTHWebService service)
        {
            NORSALIOUserData user;
            try
            {
                user = service.GetUser(service.GetSessionData().UserID);
            }
            catch (ServerError e)
            {
                throw new NoHomeFolderException(e);
            }
            if (user.HomeFolderID == null)
                throw new NoHomeFolderException(null);
            return user.HomeFolderID.Value;
        }

        private static NORSALIOFolderData GetOrCreate(int parentId, string name, IFTHWebService service)
        {
            return Exists(parentId, name, service) ? service.GetFolderByName(parentId, name) : service.CreateFolder(parentId, name);
        }

        private static bool Exists(int parentId, string name, IFTHWebService service)
        {
            try
            {
                service.GetFolderByName(parentId, name);
                return true;
            }
            catch (ServerError e)
            {
                if (e.ErrorCode == ServerErrorCode.FOLDER_DOES_NOT_EXISTS)
                    return false;
                throw;
            }
        }
    }
}
