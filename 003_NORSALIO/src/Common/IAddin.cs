using Distributions = System.Collections.Generic.IList<NORSALIO.Common.Distribution.IAttachment>;
using System.Runtime.InteropServices;
using NORSALIO.WS;

namespace NORSALIO.Common
{    
    /// <summary>
    /// Interface to expose all functions that has access to Outlook
    /// </summary>
    [GuidAttribute("83BB0010-5C54-4695-9B7F-80031921873C")]
    [ComVisibleAttribute(true)]
    public interface IAddin
    {
        /// <summary>
        /// Gets the current state of addin.
        /// </summary>
        AddinState State { get; }

        /// <summary>
        /// Creates the new distribution with specified attachments.
        /// </summary>
        void CreateNewDistribution(Distributions attachments, IServerKey server);
    }
}
