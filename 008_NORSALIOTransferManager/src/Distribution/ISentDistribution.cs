/*
 * Declares a sent distribution as the explorer handles it. It joins distribution info with update
 * support and offers send, edit, refresh, delete and expire operations that each return a bool. It
 * also receives callbacks when an update task completes, fails or meets a concurrent delete, and
 * it tracks local edits that can be recorded or discarded.
 */
using NORSALIO.Distribution;

namespace NORSALIO.TransferManager.Distribution
{
    public interface ISentDistribution : IDistributionUpdate, IDistributionInfo
    {
        /// <summary>
        /// The new keyword hides the inherited Key and narrows its type to the concrete
        /// DistributionKey.
        /// </summary>
        new DistributionKey Key { get; }

        bool Send();

        bool Edit();

        void Close();

        bool CloseEditor();

        bool IsBeingEdited { get; }

        bool IsBeingUpdated { get; }

        bool LoadFullInfo();

        bool Refresh();

        bool Delete();

        bool ExpireNow();

        void UpdateComplete(DistributionUpdate task);

        void UpdateError(DistributionUpdate task);

        void ConcurentlyDeleted(DistributionUpdate task);

        LocalModificationsInfo LocalModifications { get; }

        void UpdateLocalModifications(RecipientAddresses addedRecipients,
            THRURecipients removedRecipients,
            System.Collections.Generic.List<NORSALIO.Common.Distribution.IAttachment> removedAttachments,
            NORSALIO.Common.UniversalDateTime expiredDate);

        void DiscardChanges();
    }
}
