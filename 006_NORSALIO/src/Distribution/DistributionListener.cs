using System;
using System.ComponentModel;
using NORSALIO.Distribution.Processing;
using NORSALIO.WS;

namespace NORSALIO.Distribution
{
    /// <summary>
    /// Receives the outcome of each distribution and forwards it to the send handler chosen for
    /// that task's key.
    /// </summary>
    public class DistributionListener : IDistributionListener, IDisposable
    {
        private IDistributionSendHandlerFactory sendHandlerFactory;
        private IServerChangeHandler serverChangeHandler;

        public DistributionListener(IDistributionSendHandlerFactory sendHandlerFactory, IServerChangeHandler serverChangeHandler, ISynchronizeInvoke invoker)
        {
            this.sendHandlerFactory = sendHandlerFactory;
            this.serverChangeHandler = serverChangeHandler;

            // Registers this instance with the singleton so that notifications start to arrive.
            // Dispose unregisters it.
            DistributionListenerSingleton.Startup(this, invoker);
        }

        public void DistributionCreated(DistributionCreate create)
        {
            GetHandler(create.Key).Complete(create);
        }

        public void DistributionUpdated(DistributionUpdate update)
        {
            // Updates reuse Complete. The handler for an existing key must accept
            // DistributionUpdate tasks.
            GetHandler(update.Key).Complete(update);
        }

        public void DistributionError(IDistributionTask distribution)
        {
            GetHandler(distribution.Key).Error(distribution);
            // The handler is notified first. A server change is then passed on so the wider client
            // can react to the moved server.
            if (distribution.Error is ServerChangedException)
            {
                serverChangeHandler.HandleServerChange((ServerChangedException)distribution.Error);
            }
        }

        public void DistributionDeleted(IDistributionTask distribution)
        {
            GetHandler(distribution.Key).Deleted(distribution);
        }

        private IDistributionSendHandler GetHandler(IDistributionKey key)
        {
            return sendHandlerFactory.Create(key);
        }

        public void Dispose()
        {
            DistributionListenerSingleton.Shutdown();
        }
    }
}
