using System.ComponentModel;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common.GUI.Sorting;
using NORSALIO.Distribution;
using NORSALIO.TransferManager.Distribution;
using NORSALIO.TransferManager.Distribution.Cache;
using NORSALIO.Browser.Extensions;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
    /// <summary>
    /// IDistributionFoldersControl - an interface that encapsulates the object 
    /// of the<c>DistributionFoldersControl</c> class.
    /// </summary>
    public interface IDistributionFolderControl
    {
        /// <summary>
        /// Initializes the object.
        /// </summary>
        /// <param name="controller">A folder controller.</param>
        /// <param name="invoker">An object that implements a synchronization.</param>
        /// <param name="userMessage">An object that informs the user about the progress of execution of operations.</param>
        /// <param name="cache">Distributions cache controller.</param>
        void Init(ISentThruFolderController controller, 
            ISynchronizeInvoke invoker, IUserMessage userMessage,
            IDistributionCacheController<NORSALIO.TransferManager.Distribution.ISentDistribution> cache);

        /// <summary>
        /// The control that is placed in the host window.
        /// </summary>
        Control DisplayingControl { get; }
    }
}
