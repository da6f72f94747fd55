/*
 * Reconciles the items in the THRU folder with the distribution queue. SyncWithQueue walks every
 * mail item in the folder. New-distribution items that are still sending and absent from the queue
 * are collected for creation, and new or edit items whose queued distribution has failed are
 * deleted. Failed distributions are then removed from the queue and the queue is disposed. Only
 * after that are the collected distributions created through the manager.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Outlook.Main;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Distribution.Manager;
using NORSALIO.Distribution.Queue;
using log4net;
using NORSALIO.Platform;
using NORSALIO.Outlook.Main.Form;
using NORSALIO.WS;

namespace NORSALIO.Distribution
{
    public class THRUFolderSync : ITHRUFolderSync
    {
        private IFolderLookup folderLookup;
        private IFTHInspectorProcessorUtils processorUtils;
        private IItemUtils itemUtils;
        private IFTHMailItemUtil norsalioItemUtils;
        private IDistributionManager manager;

        public THRUFolderSync(IFolderLookup folderLookup, IFTHInspectorProcessorUtils processorUtils, IItemUtils itemUtils, 
            IFTHMailItemUtil norsalioItemUtils, IDistributionManager manager)
        {
            this.folderLookup = folderLookup;
            this.processorUtils = processorUtils;
            this.itemUtils = itemUtils;
            this.norsalioItemUtils = norsalioItemUtils;
            this.manager = manager;
        }

        public void SyncWithQueue(IDistributionQueue queue)
        {
            List<CreateDistributionInfo> toCreate = new List<CreateDistributionInfo>();

            // The queue is disposed at the end of this block, before any distribution is created
            // below.
            using (queue)
            {
                MAPIFolder folder = folderLookup.GetTHRUFolder().Folder;
                Items items = folder.Items;
                using (Com.Object(items))
                {
                    // Outlook collections are 1-based, so the index runs from 1 to Count
                    // inclusive.
                    for (int i = 1; i <= items.Count; i++)
                    {
                        object item = items[i];
                        // Each item is released after processing, whether or not it is a mail
                        // item.
                        using (Com.Object(item))
                        {
                            _MailItem mailItem = item as _MailItem;
                            if (mailItem != null)
                            {
                                if (NORSALIO.Outlook.MyDistrib.Folder.ItemIs.NewThru(mailItem))
                                {
                                    SyncCreateItem(mailItem, queue, toCreate);
                                }
                                else if (NORSALIO.Outlook.MyDistrib.Folder.ItemIs.EditThru(mailItem))
                                {
                                    SyncEditItem(mailItem, queue);
                                }
                            }
                        }
                    }
                }

                // This must come after the item loop, which looks up failed distributions in the
                // queue to delete their items; dequeuing them first would leave those items in the
                // folder.
                CleanPostedDistributions(queue);
            }
            
            // Creation is deferred until after the folder walk and the queue disposal, and uses
            // the info gathered per item.
            foreach (CreateDistributionInfo info in toCreate)
            {
                manager.CreateDistribution(info);
            }
        }

        private void SyncCreateItem(_MailItem item, IDistributionQueue queue, List<CreateDistributionInfo> toCreate)
        {
            int itemStatus = processorUtils.GetDistributionStatus(item);
            IServerKey serverKey = processorUtils.GetDistributionServer(item);
            // New distributions are keyed by the item's server and its EntryID.
            DistributionKey key = DistributionKey.ForNewDistr(serverKey, item.EntryID);
            IDistribution distribution = queue.Find(key);
            
            // A sending item with no queue entry gets creation info and a queued failed item is
            // deleted; any other combination, such as a queued item still in progress, is left
            // alone.
            if (distribution == null && itemStatus == NORSALIOItemStatus.SENDING)
            {
                CreateDistributionInfo info = processorUtils.CreateDistributionInfo(item);

                info.EntryId = item.EntryID;
                toCreate.Add(info);
            }
            else if (distribution != null && distribution.Status == DistributionStatus.Failed)
            {
                // distribution send failed. Outlook item was not deleted
                itemUtils.DeleteItem(item);
            }
        }

        private void SyncEditItem(_MailItem item, IDistributionQueue queue)
        {
            // Edit items take their key from the item itself rather than from the server and
            // EntryID.
            DistributionKey key = norsalioItemUtils.GetEditDistributionKey(item);
            IDistribution distribution = queue.Find(key);

            if (distribution != null && distribution.Status == DistributionStatus.Failed)
            {
                // distribution send failed. Outlook item was not deleted
                itemUtils.DeleteItem(item);
            }
        }

        /// <summary>
        /// Dequeues every distribution with Failed status, whether or not a matching folder item
        /// was found.
        /// </summary>
        private static void CleanPostedDistributions(IDistributionQueue queue)
        {
            IList<IDistribution> failedDistributions = queue.FindAll(DistributionStatus.Failed);
            foreach (IDistribution distribution in failedDistributions)
            {
                queue.Dequeue(distribution);
            }
        }
    }
}
