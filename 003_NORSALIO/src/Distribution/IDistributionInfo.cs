using NORSALIO.Common;
using NORSALIO.WS;

namespace NORSALIO.Distribution
{
    /// <summary>
    /// A distribution that exists on the server, as the lists, the preview and the editors show it.
    /// </summary>
    public interface IDistributionInfo
    {
        DistributionKey Key { get; }
        IServerKey Server { get; }
        int Id { get; }
        string Subject { get; }
        string Message { get; }
        string Password { get; }
        string SecureMessage { get; }
        UniversalDateTime DateSent { get; }
        UniversalDateTime DateExpires { get; }
        bool IsExpired { get; }
        bool Collected { get; }
        THRURecipients Recipients { get; }
        DistributionAttachments Attachments { get; }
    }
}
