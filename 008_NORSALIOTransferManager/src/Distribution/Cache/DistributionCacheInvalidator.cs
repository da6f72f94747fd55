/*
 * Triggers a refresh of the distribution cache in two ways: when a scheduler calls PerformTask,
 * and when the login data of the default connection parameters change in the registry. Both paths
 * call Cache.Invalidate, and neither does anything until Cache has been set. The registry handlers
 * are attached in the constructor and detached in Dispose.
 */
using NORSALIO.Common;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Distribution.Cache
{
    /// <summary>
    /// Distribution cache invalidation.
    /// </summary>
    /// <Responsibility>
    /// Performs periodic operation and invalidates distribution cache.
    /// </Responsibility>
    internal class DistributionCacheInvalidator : IDistributionCacheInvalidator, ISchedulerTask, System.IDisposable
    {
        private ICPRegistry cpRegistry;

        /// <summary>
        /// Left null until a caller assigns Cache; until then scheduled runs and parameter changes
        /// are ignored.
        /// </summary>
        private IDistributionCacheInvalidate cache = null;
        
        public DistributionCacheInvalidator(ICPRegistry cpRegistry)
        {
            this.cpRegistry = cpRegistry;
            // These subscriptions last for the lifetime of the object; Dispose removes them.
            cpRegistry.CPChanged += new Common.Utils.BinaryAction<IConnectionParameters, IConnectionParameters>(OnCPChanged);
            cpRegistry.DefaultCPChanged += new Common.Utils.BinaryAction<IConnectionParameters, IConnectionParameters>(OnDefaultCPChanged);
        }

        #region IDistributionCacheInvalidate properties
        public IDistributionCacheInvalidate Cache
        {
            get { return cache; }
            set { cache = value; }
        }
        #endregion

        #region ISchedulerTask Members

        public void PerformTask()
        {
            if (cache != null)
            {
                cache.Invalidate();
            }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Removing a freshly built delegate works because delegates compare equal by target
            // and method.
            cpRegistry.CPChanged -= new Common.Utils.BinaryAction<IConnectionParameters, IConnectionParameters>(OnCPChanged);
            cpRegistry.DefaultCPChanged -= new Common.Utils.BinaryAction<IConnectionParameters, IConnectionParameters>(OnDefaultCPChanged);
        }
        #endregion

        private void OnCPChanged(IConnectionParameters newParams, IConnectionParameters oldParams)
        {
            // Changes to non-default parameter sets are ignored; only an update to the set that is
            // currently the default goes on to CheckCP.
            if (cpRegistry.GetDefaultCP().Equals(newParams))
                CheckCP(newParams, oldParams);
        }
        
        private void OnDefaultCPChanged(IConnectionParameters newParams, IConnectionParameters oldParams)
        {
            CheckCP(newParams, oldParams);
        }

        private void CheckCP(IConnectionParameters newParams, IConnectionParameters oldParams)
        {
            // Invalidates only when LoginDataChanged reports a login difference between the old
            // and new parameters.
            if (cache != null && newParams.LoginDataChanged(oldParams))
                cache.Invalidate();
        }
    }
}
