/*
 * Keeps the sent-distribution cache model in step with the Thru server and passes its changes to
 * registered views. Each load goes through Update, which pages in every distribution from the
 * server and reuses cached objects by key. Update then replaces the model's content for the
 * current account with Invalidate, and the model raises added, removed and updated events to the
 * views. Loads are serialised on updateLock: user-driven reloads wait for it and report errors,
 * while silent refreshes give up when a load is already running. Create, update and delete
 * notifications from distribution processing change single entries in the model directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Distribution;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using NORSALIO.WS.Login;

using log4net;

using Controller = NORSALIO.Distribution.Processing.IDistributionListener;

namespace NORSALIO.TransferManager.Distribution.Cache
{
    public class DistributionCacheController
        : IDistributionCacheController<ISentDistribution>, IServerChangeHandler, IDistributionCacheInvalidate, Controller
    {
        #region Constants
        /// <summary>
        /// Page size for ReadAllData; a page shorter than this ends the read.
        /// </summary>
        private const int CHUNK_SIZE = 100;

        private const string REFRESH_ERROR =
            "Error loading the distribution list from the Thru server.";

        private const string SERVER_CHANGED = "Thru Ticket authentication server has been reconfigured\n" +
                                               "to work with another Thru server.\n\n" +
                                               "Distribution list will now be re-loaded.\n\n" +
                                               "Please contact your administrator for more information.";
        #endregion

        #region Services
        private IFTHWebServiceFactory serviceFactory;
        private ICPRegistry cpRegistry;
        private IDistributionCacheModel<ISentDistribution> model;
        private IDistributionFactory<ISentDistribution> distributionFactory;
        #endregion

        #region State
        /// <summary>
        /// The distribution chosen in the UI. Update uses it only to raise a delete error when it
        /// disappears from the server list.
        /// </summary>
        private ISentDistribution selectedDistro;
        #endregion

        public DistributionCacheController(
            IFTHWebServiceFactory serviceFactory,
            ICPRegistry cpRegistry,
            IDistributionCacheModel<ISentDistribution> model,
            IDistributionFactory<ISentDistribution> distributionFactory)
        {
            this.serviceFactory = serviceFactory;
            this.cpRegistry = cpRegistry;
            this.model = model;
            this.distributionFactory = distributionFactory;
        }

        #region IDistributionCacheController<ISentDistribution> Members
        /// <summary>
        /// The view's handlers are attached before any data is pushed. When the model is empty, the
        /// added events from the reload therefore already reach this view; otherwise the current
        /// snapshot is sent to it once.
        /// </summary>
        public void RegisterView(IDistributionsView<ISentDistribution> view)
        {
            model.DistributionsAdded += view.Add;
            model.DistributionsRemoved += view.Remove;
            model.DistributionsUpdated += view.Update;
            model.DistributionError += view.Error;

            if (model.IsEmpty)
                ReloadDistros();
            else
                view.Add(model.Distributions);
        }

        public void UnregisterView(IDistributionsView<ISentDistribution> view)
        {
            model.DistributionsAdded -= view.Add;
            model.DistributionsRemoved -= view.Remove;
            model.DistributionsUpdated -= view.Update;
            model.DistributionError -= view.Error;
        }
        #endregion

        private readonly Object updateLock = new object();

        public void SilentRefresh()
        {
            // TryEnter returns at once when a load already holds the lock, so an overlapping
            // silent refresh is dropped rather than queued.
            if (!System.Threading.Monitor.TryEnter(updateLock))
                return;

            try
            {
                // Not-logged-in and server-changed exceptions are ignored and other failures are
                // only logged, so a background refresh shows nothing to the user.
                Update(serviceFactory.CreateSilentWebService(ServerKeys.Default));
            }
            catch (UserNotLoggedInException)
            { }
            catch (ServerChangedException)
            { }
            catch (Exception e)
            {
                log.Info(e);
            }
            finally
            {
                System.Threading.Monitor.Exit(updateLock);
            }
        }

        public void Refresh()
        {
            ReloadDistros();
        }

        public ISentDistribution SelectedDistro
        {
            get { return selectedDistro; }
            set { selectedDistro = value; }
        }

        #region IServerChangeHandler Members

        public void HandleServerChange(ServerChangedException e)
        {
            Show.Error(SERVER_CHANGED);
            ReloadDistros();
        }
        #endregion

        /// <summary>
        /// Unlike SilentRefresh, this waits for updateLock. Any error is kept and shown only after
        /// the lock is released, so it is displayed outside the lock.
        /// </summary>
        private void ReloadDistros()
        {
            Exception error = null;
            lock (updateLock)
                try
                {
                    Update(serviceFactory.CreateWebService(ServerKeys.Default));
                }
                catch (UserNotLoggedInException)
                { }
                catch (ServerChangedException)
                {
                    Show.Error(SERVER_CHANGED);
                    // The recursive call re-enters updateLock on the same thread, which
                    // Monitor-based locks allow.
                    ReloadDistros();
                }
                catch (Exception e)
                {
                    error = e;
                }
            if (error != null)
                Show.Error(REFRESH_ERROR, error);
        }

        /// <summary>
        /// Builds the new list in server order. An entry whose key is already in the model is the
        /// cached object itself, so existing instances keep their identity and are changed in place
        /// by UpdateFromServer.
        /// </summary>
        private void Update(IFTHWebService service)
        {
            IServerKey key = cpRegistry.GetActualServer(service.Server);
            NORSALIOSessionData sessionData = service.GetSessionData();
            List<NORSALIODistributionData> serverData = ReadAllData(service);
            List<ISentDistribution> distributions = new List<ISentDistribution>(serverData.Count);

            foreach (NORSALIODistributionData data in serverData)
            {
                ISentDistribution distribution = GetOrCreateDistribution(key, data);
                distribution.UpdateFromServer(data);
                distributions.Add(distribution);
            }

            // Pairs the actual server key with the session's user; Invalidate later makes this
            // account the model owner.
            Account account = new Account(key, sessionData.UserID);

            // Only a selection belonging to this same account is checked. If the fresh list no
            // longer contains it, the model raises a DELETE error for it before the invalidation
            // removes it.
            if (selectedDistro != null && selectedDistro.Key.Account.Equals(account) && !distributions.Contains(selectedDistro))
            {
                Exception e = new NORSALIO.WS.Exceptions.ServerExceptions.DistributionNotExistsServerException("", 111, null);
                model.Error(new DistributionErrorArgs<ISentDistribution>(DistributionOperations.DELETE, selectedDistro, e));
            }

            model.Invalidate(account, distributions);
        }

        private ISentDistribution GetOrCreateDistribution(IServerKey server, NORSALIODistributionData data)
        {
            // The key comes from a DistributionInfo built from the server data, so lookup and
            // creation use the same key.
            DistributionInfo info = new DistributionInfo(server, data);
            ISentDistribution distribution = model.GetDistribution(info.Key);

            if (distribution == null)
                distribution = distributionFactory.CreateDistribution(info);

            return distribution;
        }

        public ISentDistribution GetDistribution(IDistributionKey key)
        {
            return model.GetDistribution(key);
        }

        public bool ForEachDistribution(BinaryAction<ISentDistribution, CancelEventArgs> handler)
        {
            return model.ForEach(handler);
        }

        /// <summary>
        /// For example, 250 distributions take three calls returning 100, 100 and 50. Exactly 200
        /// also take three calls, the last returning an empty page.
        /// </summary>
        private static List<NORSALIODistributionData> ReadAllData(IFTHWebService service)
        {
            List<NORSALIODistributionData> serverData = new List<NORSALIODistributionData>(CHUNK_SIZE);
            int offset = 0;
            NORSALIODistributionData[] additionData;
            do
            {
                additionData = service.GetDistributions(offset, CHUNK_SIZE);
                offset += CHUNK_SIZE;
                serverData.AddRange(additionData);
            }
            while (additionData.Length == CHUNK_SIZE);
            return serverData;
        }

        private static readonly ILog log = LogManager.GetLogger(typeof(DistributionCacheController));

        #region IDistributionListener Members

        /// <summary>
        /// model.Add drops the new distribution when its account differs from the model owner, yet
        /// this still returns true.
        /// </summary>
        public bool DistributionCreated(DistributionCreate create)
        {
            model.Add(distributionFactory.CreateDistribution(create.Created));
            return true;
        }

        /// <summary>
        /// Returns false when the key is not cached, and nothing is refreshed in that case.
        /// </summary>
        public bool DistributionUpdated(DistributionUpdate update)
        {
            ISentDistribution distribution = model.GetDistribution(update.Key);
            if (distribution != null)
                distribution.Refresh();
            return distribution != null;
        }

        public void DistributionError(IDistribution distribution)
        { }

        /// <summary>
        /// Looks the entry up by key so the cached instance, not the one passed in, is removed;
        /// returns whether it was cached.
        /// </summary>
        public bool DistributionDeleted(IDistribution distribution)
        {
            ISentDistribution sentThru = model.GetDistribution(distribution.Key);
            if (sentThru != null)
                model.Remove(sentThru);
            return sentThru != null;
        }
        #endregion

        #region IDistributionCacheInvalidate Members

        /// <summary>
        /// Goes through SilentRefresh, so an invalidation is skipped while another load holds the
        /// lock and never shows an error.
        /// </summary>
        public void Invalidate()
        {
            SilentRefresh();
        }

        #endregion
    }
}
