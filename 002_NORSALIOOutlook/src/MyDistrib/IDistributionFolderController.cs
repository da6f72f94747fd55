/*
 * Disposable distribution folder controller that reports preview-pane visibility and returns an
 * attachment's full path within a distribution; its Init variant takes an explorer, a preview-pane
 * update and a display callback, returns DistributionFolderActions, and receives the distributions
 * list separately.
 */
using System;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
using NORSALIO.Outlook.Main;
using NORSALIO.Outlook.MyDistrib.PreviewPane;

namespace NORSALIO.Outlook.MyDistrib
{
    public interface IDistributionFolderController: IDisposable
    {
        bool PreviewPaneVisible { get; }
        
        string RetrieveAttachmentFullPath(IDistributionInfo distribution, IAttachment attachment);
    }
    
    public interface IDistributionFolderControllerInit: IDistributionFolderController
    {
        DistributionFolderActions Init(IExplorerProcessor explorer,
                                      PreviewPaneUpdate previewPaneUpdate,
                                      Action<bool> diaplayPreviewPane);

        void InitDistributionList(DistributionsList list);
    }
}
