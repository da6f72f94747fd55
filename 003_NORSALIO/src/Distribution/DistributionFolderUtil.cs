using System;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using NORSALIO.Browser.Utils;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Config;
using NORSALIO.WS;

namespace NORSALIO.Distribution
{
    /// <summary>
    /// The outbox on the server, where local files and folders of a distribution are uploaded: the
    /// custom folder of the options, or the 'Outbox' subfolder of the user's home folder. Each
    /// distribution gets a folder of its own in it, named after its subject.
    /// </summary>
    public class DistributionFolderUtil
    {
        private const string OUTBOX = "Outbox";

        public string IdentifyOutbox(IConfigurationModel config, IFTHWebService service)
        {
            if (config.IsCustomOutbox)
            {
                return config.OutboxFolderPath;
            }
            return service.GetFolderPath(HomeFolderId(service)) + "/" + OUTBOX;
        }

        /// <summary>
        /// Throws NoHomeFolderException when the user has no home folder or it cannot be read.
        /// </summary>
        public void EnsureUserHomeFolderExists(IFTHWebService service)
        {
            int homeFolderId = HomeFolderId(service);
            try
            {
                service.GetFolder(homeFolderId);
            }
            catch (Exception e)
            {
                ServerError error = ErrorOf(e);
                if (error == null) throw;
                throw new NoHomeFolderException(error);
            }
        }

        /// <summary>
        /// Creates the folders of the path that do not exist yet; OutboxCreationException when the
        /// server refuses one of them.
        /// </summary>
        public NORSALIOFolderData CreateOutbox(string outboxPath, IFTHWebService service)
        {
            try
            {
                return Last.Element(new PathResolver(service).ResolveFolder(outboxPath));
            }
            catch (PathResolutionException e)
            {
                if (e.ResolvedPath.Count == 0) throw;
                NORSALIOFolderData folder = Last.Element(e.ResolvedPath);
                foreach (string name in e.NotResolvedPath)
                {
                    try
                    {
                        folder = service.CreateFolder(folder.FolderID, name);
                    }
                    catch (Exception creation)
                    {
                        ServerError error = ErrorOf(creation);
                        if (error == null) throw;
                        throw new OutboxCreationException(error);
                    }
                }
                return folder;
            }
        }

        /// <summary>
        /// The folder, or null when it no longer exists.
        /// </summary>
        public NORSALIOFolderData CheckFolderExists(int folderId, IFTHWebService service)
        {
            try
            {
                NORSALIOFolderData folder = service.GetFolder(folderId);
                return folder.IsDeleted ? null : folder;
            }
            catch (Exception e)
            {
                ServerError error = ErrorOf(e);
                if (error == null || !error.FolderDoesNotExist) throw;
                return null;
            }
        }

        /// <summary>
        /// The folder takes the subject with the characters a folder name may not hold replaced by
        /// '_'; when the outbox already holds that name, " (2)", " (3)"... is added.
        /// </summary>
        public NORSALIOFolderData CreateDistributionFolder(string subject, NORSALIOFolderData outbox, IFTHWebService service)
        {
            string name = subject;
            foreach (char c in NameValidator.IllegalChars)
            {
                name = name.Replace(c, '_');
            }
            string candidate = name;
            for (int n = 2; ; n++)
            {
                try
                {
                    return service.CreateFolder(outbox.FolderID, candidate);
                }
                catch (Exception e)
                {
                    ServerError error = ErrorOf(e);
                    if (error == null || !error.FolderAlreadyExists) throw;
                    candidate = name + " (" + n + ")";
                }
            }
        }

        private static int HomeFolderId(IFTHWebService service)
        {
            int? homeFolderId = service.GetUser(service.GetSessionData().UserID).HomeFolderID;
            if (homeFolderId == null)
            {
                throw new NoHomeFolderException(null);
            }
            return homeFolderId.Value;
        }

        private static ServerError ErrorOf(Exception e)
        {
            if (e is ServerError) return (ServerError) e;
            if (e is SoapException) return ServerError.FromSoap((SoapException) e);
            return null;
        }
    }

    /// <summary>
    /// The user has no home folder on the server, or it cannot be read (Error tells why).
    /// </summary>
    public class NoHomeFolderException : Exception
    {
        private readonly ServerError error;

        public NoHomeFolderException(ServerError error)
        {
            this.error = error;
        }

        public ServerError Error
        {
            get { return error; }
        }
    }

    /// <summary>
    /// A folder of the outbox's path could not be created.
    /// </summary>
    public class OutboxCreationException : Exception
    {
        public OutboxCreationException(ServerError error) : base(error.Message, error)
        {
        }
    }
}
