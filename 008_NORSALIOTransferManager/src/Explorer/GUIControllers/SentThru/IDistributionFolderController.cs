using System;
using NORSALIO.Common.Distribution;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
    /// <summary>
    /// IDistributionFolderController - an interface that encapsulates the object 
    /// of the<c>DistributionFolderController</c> class.
    /// </summary>
    public interface IDistributionFolderController : IDisposable
    {
        /// <summary>
        /// Gets availability of the area for preview.
        /// </summary>
        bool PreviewPaneVisible { get; }

        /// <summary>
        /// Gets the object <c> AttachmentDetails </c> in which to display the details.
        /// </summary>
        IAttachmentDetails ShowDetails { get; }
    }
}
