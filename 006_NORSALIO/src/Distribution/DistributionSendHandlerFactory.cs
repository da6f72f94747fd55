using NORSALIO.Framework;
using NORSALIO.Common.Utils;

namespace NORSALIO.Distribution
{
    /// <summary>
    /// Picks the handler type by the kind of key. NewDistributionKey gives NewDistroHandler and
    /// DistributionKey gives ExistingDistroHandler. Both are resolved through the service locator.
    /// </summary>
    public class DistributionSendHandlerFactory<NewDistroHandler, ExistingDistroHandler> : IDistributionSendHandlerFactory
        where NewDistroHandler : IDistributionSendHandler
        where ExistingDistroHandler : IDistributionSendHandler
    {
        private IServiceLocator locator;

        public DistributionSendHandlerFactory(IServiceLocator locator)
        {
            NORSALIOAssert.NotNull(locator, "locator");

            this.locator = locator;
        }

        public IDistributionSendHandler Create(IDistributionKey key)
        {
            // A new visitor is made per call, because it holds the result of that one dispatch.
            DistributionWaitCreator creator = new DistributionWaitCreator(locator);

            key.Accept(creator);
            // Stays null if the key type calls neither Visit overload.
            return creator.Listener;
        }

        private class DistributionWaitCreator : IDistributionKeyVisitor
        {
            private IServiceLocator locator;
            private IDistributionSendHandler listener = null;

            public DistributionWaitCreator(IServiceLocator locator)
            {
                this.locator = locator;
            }

            public void Visit(DistributionKey key)
            {
                listener = locator.GetObject<ExistingDistroHandler>();
            }

            public void Visit(NewDistributionKey key)
            {
                listener = locator.GetObject<NewDistroHandler>();
            }

            public IDistributionSendHandler Listener
            {
                get
                {
                    return listener;
                }
            }
        }
    }
}
