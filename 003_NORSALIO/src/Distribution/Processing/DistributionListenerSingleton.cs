/*
 * Serves as the remoting endpoint registered as "DistributionListener". Startup stores the local
 * listener and an ISynchronizeInvoke in static fields, which every instance created for remoting
 * shares. Each incoming call is routed through Call.Using(invoker) to the matching listener
 * method, and its result is passed back. Startup must run before any call arrives; Shutdown clears
 * only the listener.
 */
using System;
using System.ComponentModel;
using NORSALIO.Distribution.Queue;
using NORSALIO.Common.Remoting;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Utils;

namespace NORSALIO.Distribution.Processing
{
    /// <summary>
    /// Singleton for a DistributionListener remote object. 
    /// </summary>
    public class DistributionListenerSingleton : MarshalByRefObject, IDistributionListener
    {
        /// <summary>
        /// These are static so that the instance created for a remote call reaches what Startup
        /// set.
        /// </summary>
        private static IDistributionListener listener;
        private static ISynchronizeInvoke invoker;

        private static IDistributionListener Listener
        {
            // Reads the static field at call time, so a call after Shutdown sees null; unlike
            // DistributionManagerSingleton, nothing checks for that.
            get { return listener; }
        }

        /// <summary>
        /// Must be called when starting the application.
        /// </summary>
        /// <param name="distributionListener"></param>
        /// <param name="invoke"></param>
        public static void Startup(IDistributionListener distributionListener, ISynchronizeInvoke invoke)
        {
            listener = distributionListener;
            invoker = invoke;
            RemotingHelper.RegisterService<DistributionListenerSingleton>("DistributionListener");
        }

        /// <summary>
        /// Must be called before the application exits.
        /// </summary>
        public static void Shutdown()
        {
            listener = null;
        }

        #region IDistributionListener Members

        public bool DistributionCreated(DistributionCreate create)
        {
            // The listener method and its argument go through the invoker from Startup, and the
            // result comes back to the remote caller.
            return Call.Using(invoker).Converter(Listener.DistributionCreated, create);
        }

        public bool DistributionUpdated(DistributionUpdate update)
        {
            return Call.Using(invoker).Converter(Listener.DistributionUpdated, update);
        }

        public void DistributionError(IDistribution distribution)
        {
            // This notification has no result, so it uses Method rather than Converter.
            Call.Using(invoker).Method(Listener.DistributionError, distribution);
        }

        public bool DistributionDeleted(IDistribution distribution)
        {
            return Call.Using(invoker).Converter(Listener.DistributionDeleted, distribution);
        }
        #endregion
    }
}
