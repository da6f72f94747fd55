/*
 * Declares a handler for errors on sent distributions. It is given a preview pane through Init.
 */
using NORSALIO.TransferManager.Distribution;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane;
using NORSALIO.Distribution;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
    public interface IDistributionFolderErrorHandler
    {
        void Init(IPreviewPaneUpdate previewPane);

        void HandlerError(DistributionErrorArgs<ISentDistribution> errorArgs);
    }
}
