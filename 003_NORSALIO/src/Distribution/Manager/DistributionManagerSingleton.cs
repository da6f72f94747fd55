using System;
using System.Runtime.Serialization;
using System.Runtime.Remoting;
using NORSALIO.Common.Remoting;
using NORSALIO.Common;
using NORSALIO.Common.Utils;

namespace NORSALIO.Distribution.Manager
{
    /// <summary>
    /// Singleton for a DistributionManager remote object. It exports remote
    /// object and delegates its methods calls to Direct messaging commands. 
    /// </summary>
    public class DistributionManagerSingleton : MarshalByRefObject, IDistributionManager, IDistributionCreator
    {
        static IDistributionManager manager;

        /// <summary>
        /// Must be called when starting the application.
        /// </summary>
        /// <param name="distributionManager"></param>
        public static void Startup(IDistributionManager distributionManager)
        {
            // Set before registering so that the first remote call already finds a manager.
            manager = distributionManager;
            RemotingHelper.RegisterService<DistributionManagerSingleton>("DistributionManager");
        }

        /// <summary>
        /// Must be called before the application exits.
        /// </summary>
        public static void Shutdown()
        {
            // After this every call throws ManagerNotStartedException, which the proxy answers by
            // starting the process and retrying once.
            manager = null;
        }

        #region IDistributionManager Members

        public void CreateDistribution(CreateDistributionInfo info)
        {
            WithManager(delegate
            {
                manager.CreateDistribution(info);
            });
        }

        public void UpdateDistribution(IDistributionInfo info)
        {
            WithManager(delegate
            {
                manager.UpdateDistribution(info);
            });
        }

        private void WithManager(NoArgsAction action)
        {
            if (manager == null) throw new ManagerNotStartedException();
            action();
        }
        #endregion
    }

    /// <summary>
    /// Serializable with the serialization constructor so the exception can be passed back to the
    /// remote caller.
    /// </summary>
    [Serializable]
    public class ManagerNotStartedException : Exception
    {
        public ManagerNotStartedException()
        {
        }

        public ManagerNotStartedException(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
    }
}
