/*
 * Chooses a send handler per distribution with a visitor. Create builds a fresh
 * DistributionWaitCreator, lets the distribution call back the matching Visit overload, and
 * returns the handler that overload fetched from the service locator. No state is kept between
 * calls, so each call resolves its handler again.
 */
using NORSALIO.Framework;
using NORSALIO.Common.Utils;

namespace NORSALIO.Distribution
{
    /// <summary>
    /// Picks the handler type by the kind of distribution. DistributionCreate gives NewDistroHandler
    /// and DistributionUpdate gives ExistingDistroHandler. Both are resolved through the service
    /// locator.
    /// </summary>
    public class DistributionSendHandlerFactory<NewDistroHandler, ExistingDistroHandler> : IDistributionSendHandlerFactory
        where NewDistroHandler : IDistributionSendHandler
        where ExistingDistroHandler : IDistributionSendHandler
    {
        private IServiceLocator locator;

        public DistributionSendHandlerFactory(IServiceLocator locator)
        {
            // A null locator is caught here by the assertion rather than later inside Visit.
            NORSALIOAssert.NotNull(locator, "locator");

            this.locator = locator;
        }

        public IDistributionSendHandler Create(IDistribution distribution)
        {
            DistributionWaitCreator creator = new DistributionWaitCreator(locator);

            distribution.Accept(creator);
            // Stays null if the distribution type calls neither Visit overload.
            return creator.Listener;
        }

        /// <summary>
        /// This is a single-use visitor whose listener field holds whatever the last Visit call
        /// resolved.
        /// </summary>
        private class DistributionWaitCreator : IDistributionVisitor
        {
            private IServiceLocator locator;
            private IDistributionSendHandler listener = null;

            public DistributionWaitCreator(IServiceLocator locator)
            {
                this.locator = locator;
            }

            public void Visit(DistributionUpdate update)
            {
                listener = locator.GetObject<ExistingDistroHandler>();
            }

            public void Visit(DistributionCreate create)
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
