/*
 * Turns distribution outcome events into calls on send handlers, looking up a handler from the
 * factory afresh for each event. Constructing an instance registers it with
 * DistributionListenerSingleton together with the invoker, and Dispose shuts that singleton down,
 * so the listener's lifetime bounds the registration.
 */
using System;
using System.ComponentModel;
using NORSALIO.Distribution.Processing;
using NORSALIO.WS;

namespace NORSALIO.Distribution
{
    /// <summary>
    /// Receives the outcome of each distribution and forwards it to the send handler chosen for
    /// that task's kind.
    /// </summary>
    public class DistributionListener : IDistributionListener, IDisposable
    {
        private IDistributionSendHandlerFactory sendHandlerFactory;
        private IServerChangeHandler serverChangeHandler;

        public DistributionListener(IDistributionSendHandlerFactory sendHandlerFactory, IServerChangeHandler serverChangeHandler, ISynchronizeInvoke invoker)
        {
            this.sendHandlerFactory = sendHandlerFactory;
            this.serverChangeHandler = serverChangeHandler;

            DistributionListenerSingleton.Startup(this, invoker);
        }

        public bool DistributionCreated(DistributionCreate create)
        {
            GetHandler(create).Complete(create);
            // Both created and updated events end in Complete, and the return value is true on
            // every path.
            return true;
        }

        public bool DistributionUpdated(DistributionUpdate update)
        {
            GetHandler(update).Complete(update);
            return true;
        }

        public void DistributionError(IDistribution distribution)
        {
            // The handler's Error runs before the server change is handled, so the handler sees
            // the failure first.
            GetHandler(distribution).Error(distribution);
            if (distribution.Error is ServerChangedException)
            {
                serverChangeHandler.HandleServerChange((ServerChangedException)distribution.Error);
            }
        }

        public bool DistributionDeleted(IDistribution distribution)
        {
            GetHandler(distribution).Deleted(distribution);
            return true;
        }

        private IDistributionSendHandler GetHandler(IDistribution distribution)
        {
            // This is a new lookup per event, and the factory picks the handler by the task's
            // kind.
            return sendHandlerFactory.Create(distribution);
        }

        public void Dispose()
        {
            DistributionListenerSingleton.Shutdown();
        }
    }
}
