/*
 * Carries the item lists that RemoveItemsMessageFormatter reads when building the
 * interrupt-confirmation text. The active lists hold items in progress, and the all lists hold
 * every selected file and folder. The four lists are stored by reference as given. Distributions
 * are not a constructor argument; they stay null until AllDistributions is assigned. The formatter
 * treats a null or empty distribution list as having no distributions.
 */
using System.Collections.Generic;

using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Distribution;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
    public class RemoveItemsContext
    {
        private List<ITransferItem> activeFiles;
        private List<ITransferItem> activeFolders;
        private List<ITransferItem> allFiles;
        private List<ITransferItem> allFolders;
        /// <summary>
        /// Null until set through AllDistributions.
        /// </summary>
        private List<DistributionCreate> allDistributions;

        public RemoveItemsContext(List<ITransferItem> activeFiles, 
                                  List<ITransferItem> activeFolders,
                                  List<ITransferItem> allFiles,
                                  List<ITransferItem> allFolders)
        {
            this.activeFiles = activeFiles;
            this.activeFolders = activeFolders;
            this.allFiles = allFiles;
            this.allFolders = allFolders;
        }

        public List<ITransferItem> ActiveFiles
        {
            get { return activeFiles; }
        }
        
        public List<ITransferItem> ActiveFolders
        {
            get { return activeFolders; }
        }

        public List<ITransferItem> AllFiles
        {
            get { return allFiles; }
        }

        public List<ITransferItem> AllFolders
        {
            get { return allFolders; }
        }

        public List<DistributionCreate> AllDistributions
        {
            get { return allDistributions; }
            set { allDistributions = value; }
        }
    }
}
