using System;
using NORSALIO.Browser.Extensions;
using NORSALIO.TransferManager.Distribution;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
    /// <summary>
    /// ISentThruFolderController - interface of <c>SentThruFolderController</c>.
    /// </summary>
    public interface ISentThruFolderController : IBrowserExtension, IDistributionFolderController, IDisposable
    {
        /// <summary>
        /// Initializes SentThruFolderController instance.
        /// </summary>
        /// <param name="previewPaneUpdate">SentThru controller's preview pane.</param>
        /// <returns>folder actions provided by the controller.</returns>
        DistributionFolderActions Init(IPreviewPaneUpdate previewPaneUpdate,
            Action<bool> displayPreviewPane);

        /// <summary>
        /// Passes the list the controller fills.
        /// </summary>
        void InitDistributionList(DistributionsList list);

        /// <summary>
        /// Returns false when the editor stays open, for example when the user cancels saving.
        /// </summary>
        bool CloseEditDistribution();
    }
}
