/*
 * Splits the preview pane into three roles. The first is setup, with user messaging, a callback
 * invoker, the attachment details control and the folder actions. The second updates the layout
 * for a distribution or an error message. The third shows a distribution or its error arguments.
 */
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
using NORSALIO.TransferManager.Distribution;
using System.ComponentModel;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane
{
    public interface IPreviewPaneInit
    {
        /// <summary>
        /// Initializes the preview pane.
        /// </summary>
        /// <param name="userMessage">User message interface.</param>
        /// <param name="invoker">Callback invoker.</param>
        /// <param name="attachmentDetails">Selected file details control.</param>
        void Init(IUserMessage userMessage,
                ISynchronizeInvoke invoker,
                IAttachmentDetails attachmentDetails);

        void AddControls(DistributionFolderActions folderActions);
    }

    public interface IPreviewPaneLayoutManager
    {
        void Init(PreviewPaneLayoutControls layoutControls);

        void UpdateLayout(IDistributionInfo info);

        /// <summary>
        /// Works like UpdateLayout but also takes the error text to lay out.
        /// </summary>
        void UpdateLayoutOnError(IDistributionInfo info, string errorMessage);
    }

    /// <summary>
    /// The role used by folder code: besides the two Show overloads, DisplayedDistribution returns
    /// the sent distribution currently shown.
    /// </summary>
    public interface IPreviewPaneUpdate
    {
        ISentDistribution DisplayedDistribution { get; }

        void Show(ISentDistribution distribution);

        void Show(DistributionErrorArgs<ISentDistribution> args);
    }
}
