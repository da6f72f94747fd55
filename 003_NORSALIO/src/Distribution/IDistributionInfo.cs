/*
 * Describes a distribution stored on a server: its server key, identity, dates, message,
 * recipients and attachments, plus its local modifications. Apart from DiscardModifications every
 * member is read only. DistributionUpdate wraps an instance to queue its changes for sending.
 */
using NORSALIO.Common;
using NORSALIO.WS;

namespace NORSALIO.Distribution
{
    /// <summary>
    /// A distribution that exists on the server, with the local modifications not yet sent.
    /// </summary>
    public interface IDistributionInfo
    {
        DistributionKey Key { get; }
        IServerKey Server { get; }
        string Subject { get; }
        UniversalDateTime DateExpires { get; }
        DistributionAttachments Attachments { get; }
        int Id { get; }
        int UserId { get; }
        UniversalDateTime DateSent { get; }
        bool IsExpired { get; }
        string Message { get; }
        string Password { get; }
        bool Notify { get; }
        string SecureMessage { get; }
        THRURecipients Recipients { get; }
        bool Collected { get; }
        LocalModificationsInfo LocalModifications { get; }
        bool IsModifiedLocally { get; }
        DistributionExpirationType ExpirationType { get; }
        void DiscardModifications();
    }
}
