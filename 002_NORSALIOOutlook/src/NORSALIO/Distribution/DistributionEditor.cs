/*
 * Opens existing distributions for editing as Outlook mail items, turns the user's save or cancel
 * into a queued update, and posts new distributions through the manager. BeginEdit asks the
 * edited-distributions registry for a mail item and stores the cache's merged info in editedItems
 * under the item's EntryID. UpdateDistribution, CancelUpdate and EndEdit look that entry up and
 * remove it again. Each create, edit or update first probes the distribution's server; a
 * ServerChangedException shows a warning, forces a cache reload and is rethrown, so the rest of
 * the call never runs. Queued creates and updates are marked as started in the in-update registry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Remoting;
using NORSALIO.Common;
using NORSALIO.Common.Exceptions;
using NORSALIO.Common.Utils;
using NORSALIO.Distribution.Manager;
using NORSALIO.Distribution.Queue;
using NORSALIO.Distribution.Processing;
using NORSALIO.Distribution;
using NORSALIO.Outlook.Main.Form;
using NORSALIO.Outlook.MyDistrib.Cache;
using NORSALIO.Outlook.Main;
using OMO = Microsoft.Office.Interop.Outlook;
using NORSALIO.Common.Remoting;
using Outlook = Microsoft.Office.Interop.Outlook;
using NORSALIO.WS;
using NORSALIO.Outlook.Distribution;
using NORSALIO.Outlook.MyDistrib;

namespace NORSALIO.Distribution
{
    public class DistributionEditor : IDistributionEditor, IDistributionUpdater, IDistributionCreator
    {
        private IDistributionManager manager;
        private IEditedDistributionsRegistry editedDistributionsRegistry;
        private IFTHWebServiceFactory serviceFactory;
        private IDistributionCache cache;
        private IDistributionsInUpdateRegistry inUpdateRegistry;
        private ILocalModificationsRegistry modificationsRegistry;
        /// <summary>
        /// Keyed by mail item EntryID and holding the merged info taken from the cache when editing
        /// began. A key is present only between BeginEdit and EndEdit, and UpdateAllowed and
        /// GetInfo rely on that.
        /// </summary>
        private Dictionary<string, MergedDistributionInfo> editedItems = new Dictionary<string, MergedDistributionInfo>();

        public event NoArgsAction CloseWithoutChanges;

        public DistributionEditor(IDistributionManager manager,
            IEditedDistributionsRegistry distroRegistry,
            IFTHWebServiceFactory serviceFactory,
            IDistributionCache cache,
            IDistributionsInUpdateRegistry inUpdateRegistry,
            ILocalModificationsRegistry modificationsRegistry)
        {
            this.manager = manager;
            this.editedDistributionsRegistry = distroRegistry;
            this.serviceFactory = serviceFactory;
            this.cache = cache;
            this.inUpdateRegistry = inUpdateRegistry;
            this.modificationsRegistry = modificationsRegistry;
        }

        #region IDistributionEditor Members

        public void CreateDistribution(CreateDistributionInfo info)
        {
            // Runs before anything is queued. If the server changed, the warning lists the
            // attachments whose posting was interrupted, and the rethrow keeps the manager from
            // being called.
            CheckTHRUServerValid(info.Server, e => Show.Warn(e.DistributionPostingInterrupted(info.Attachments)));

            manager.CreateDistribution(info);
            inUpdateRegistry.UpdateStarted(info.Key);
        }
        #endregion
        #region IDistributionUpdater Members

        public void UpdateDistribution(OMO._MailItem item)
        {
            // Throws ArgumentException for an item not opened through BeginEdit, before the
            // modifications registry is told about it.
            MergedDistributionInfo info = GetInfo(item);
            modificationsRegistry.ItemUpdated(item);
            CheckTHRUServerValid(info.Server, e => Show.Warn("THRU Ticket authentication server has been reconfigured\nto work with another THRU server.\n\nDistribution list will now be re-loaded.\n\nPlease contact your administrator for more information."));

            // With local changes the update is queued and the edit ended. Without them the edit is
            // only ended, which also discards the recorded modifications, and listeners learn the
            // form closed unchanged. If the server check above throws, neither branch runs and the
            // item stays registered.
            if (info.IsModifiedLocally)
            {
                manager.UpdateDistribution(info);
                inUpdateRegistry.UpdateStarted(info.Key);
                EndEdit(item);
            }
            else
            {
                EndEdit(item);
                NORSALIO.Common.CollectionUtils.Fire.Event(CloseWithoutChanges);
            }
        }

        /// <summary>
        /// GetSessionData is called only as a probe and its result is unused; any other exception
        /// from the factory or the call propagates unchanged.
        /// </summary>
        private void CheckTHRUServerValid(IServerKey server, Action<ServerChangedException> display)
        {
            try
            {
                IFTHWebService service = serviceFactory.CreateWebService(server);
                service.GetSessionData();
            }
            catch (ServerChangedException e)
            {
                display(e);
                cache.ReloadDistributionList(true);
                throw;
            }
        }

        public void EditDistribution(IDistributionInfo info)
        {
            CheckTHRUServerValid(info.Server, e => Show.Warn("THRU Ticket authentication server has been reconfigured\nto work with another THRU server.\n\nDistribution list will now be re-loaded.\n\nPlease contact your administrator for more information."));

            try
            {
                // BeginEdit can throw DistributionNotExistsException when the key is no longer
                // cached. Only form-version errors are shown here; anything else reaches the
                // caller.
                OMO._MailItem item = BeginEdit(info);
                item.Display(false);
            }
            catch (NORSALIO.Outlook.Main.Form.InvalidFormVersionException e)
            {
                Show.Error(e);
            }
        }

        public void CancelUpdate(OMO._MailItem item)
        {
            EndEdit(item);
            NORSALIO.Common.CollectionUtils.Fire.Event(CloseWithoutChanges);
        }

        public bool UpdateAllowed(OMO._MailItem item)
        {
            // True only while the item is between BeginEdit and EndEdit.
            return editedItems.ContainsKey(item.EntryID);
        }

        #endregion
        private OMO._MailItem BeginEdit(IDistributionInfo info)
        {
            // The registry starts the edit before the cache is checked, so a missing key throws
            // after StartEdit has already returned an item.
            OMO._MailItem item = editedDistributionsRegistry.StartEdit(info);
            string itemId = item.EntryID;
            if (!cache.Items.ContainsKey(info.Key))
                throw new DistributionNotExistsException();

            MergedDistributionInfo mergedInfo = cache.Items[info.Key];
            // Opening the same item again replaces its stored info with the current cache entry
            // instead of failing on a duplicate key.
            if (editedItems.ContainsKey(itemId))
            {
                editedItems[itemId] = mergedInfo;
            }
            else
            {
                editedItems.Add(itemId, mergedInfo);
            }
            return item;
        }

        private void EndEdit(OMO._MailItem item)
        {
            // The info is read before the entry is removed, and the modified check below uses that
            // snapshot.
            MergedDistributionInfo info = GetInfo(item);
            editedItems.Remove(item.EntryID);
            editedDistributionsRegistry.EndEdit(item);
            if (!info.IsModifiedLocally)
            {
                modificationsRegistry.DiscardModifications(info);
            }
        }

        private MergedDistributionInfo GetInfo(OMO._MailItem item)
        {
            EnsureItemRegistered(item);
            return editedItems[item.EntryID];
        }

        private void EnsureItemRegistered(OMO._MailItem item)
        {
            if (!editedItems.ContainsKey(item.EntryID))
                throw new ArgumentException("MailItem not registered in editor");
        }
    }

    public class DistributionNotExistsException : ApplicationException
    {
    }
}
