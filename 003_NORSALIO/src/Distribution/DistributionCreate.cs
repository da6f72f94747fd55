/*
 * A distribution waiting to be created on the server. It wraps a CreateDistributionInfo and
 * filters its attachments into local or remote files and folders. It also tracks an associated
 * folder id, where -1 means none. The status becomes NOT_UPLOADED at construction if any local
 * attachment still needs uploading, and becomes POSTED once Created receives a non-null result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Distribution;
using Match = NORSALIO.Common.Distribution.Match;
using NORSALIO.Platform;

namespace NORSALIO.Distribution
{
    [Serializable]
    public class DistributionCreate : DistributionBase
    {
        private CreateDistributionInfo info;
        private DistributionInfo created;
        /// <summary>
        /// The initializer is overwritten in the constructor by the id from info.
        /// </summary>
        private int associatedFolder = INVALID_FOLDER_ID;
        private const int INVALID_FOLDER_ID = -1;

        public DistributionCreate(CreateDistributionInfo info)
        {
            Debug.Assert(info != null);
            this.info = info;
            this.associatedFolder = info.AssociatedFolderId;
            SetInitialStatus();
        }

        private void SetInitialStatus()
        {
            // Find returns null when no local attachment matches, and the status then stays
            // PENDING. A single NOT_UPLOADED or UPLOAD_FAILED entry is enough to switch it.
            if (LocalAttachments.Find(delegate(LocalAttachment obj)
            {
                return obj.Status == LocalAttachmentStatus.NOT_UPLOADED ||
                       obj.Status == LocalAttachmentStatus.UPLOAD_FAILED;
            }
                ) != null)
                status = DistributionStatus.NOT_UPLOADED;
        }

        public DistributionInfo Created
        {
            get { return created; }
            // Assigning null keeps the current status. Both cases write the field directly, so
            // StatusChanged is not raised.
            set
            {
                created = value;
                if (value != null) {
                    status = DistributionStatus.POSTED;
                }
            }
        }

        public string Subject
        {
            get { return info.Subject; }
        }

        public override string NotEmptySubject
        {
            get { return info.NotEmptySubject; }
        }

        public CreateDistributionInfo Info
        {
            get { return info; }
        }

        public List<RemoteAttachment> RemoteFolders
        {
            get { return Extract<RemoteAttachment>(Match.RemoteFolder); }
        }

        public List<RemoteAttachment> RemoteFiles
        {
            get { return Extract<RemoteAttachment>(Match.RemoteFile); }
        }

        public List<LocalAttachment> LocalFolders
        {
            get { return Extract<LocalAttachment>(Match.LocalFolder); }
        }

        public List<LocalAttachment> LocalFiles
        {
            get { return Extract<LocalAttachment>(Match.LocalFile); }
        }

        public List<LocalAttachment> LocalAttachments
        {
            get { return Extract<LocalAttachment>(Match.Local); }
        }

        private List<T> Extract<T>(Predicate<IAttachment> matcher) where T : IAttachment
        {
            // Builds new lists from info.Attachments on every call. The cast to T relies on the
            // matcher admitting only entries of type T.
            return info.Attachments.FindAll(matcher).
               ConvertAll(Cast<IAttachment>.DownTo<T>());
        }

        public override DistributionKey Key
        {
            // Follows info.Key, so it changes when info.EntryId is assigned.
            get { return info.Key; }
        }

        public int AssociatedFolder
        {
            get { return this.associatedFolder; }
            set
            {
                this.associatedFolder = value;
            }
        }

        public void RemoveFolderAssociation()
        {
            this.associatedFolder = INVALID_FOLDER_ID;
        }

        public bool HasAssociatedFolder()
        {
            return ValidAssociatedFolderID(associatedFolder);
        }

        public static bool ValidAssociatedFolderID(int id)
        {
            // Every value other than -1 counts as a folder, including 0 and other negative
            // numbers.
            return id != INVALID_FOLDER_ID;
        }

        public static int InvalidFolderID
        {
            get { return INVALID_FOLDER_ID; }
        }

        public override void Accept(IDistributionVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override String ToString()
        {
            return info.ToString();
        }
    }
}
