/*
 * Forms the base for send handlers that deal only with creation tasks. Each of the three outcome
 * calls narrows the task to DistributionCreate and passes it to a subclass hook; errors go through
 * the injected error handler first.
 */
using NORSALIO.Common.Utils;

namespace NORSALIO.Distribution
{
    public abstract class BaseNewDistributionSendHandler : IDistributionSendHandler
    {
        private IDistributionErrorHandler errorHandler;

        public BaseNewDistributionSendHandler(IDistributionErrorHandler errorHandler)
        {
            NORSALIOAssert.NotNull(errorHandler, "errorHandler");
            this.errorHandler = errorHandler;
        }

        public void Complete(IDistribution task)
        {
            ClientSpecificCompleteHandler(TaskCreate(task));
        }

        public void Error(IDistribution task)
        {
            // The subclass error hook is not called directly here; it is passed to CreationError
            // as a callback along with the narrowed task.
            errorHandler.CreationError(TaskCreate(task), ClientSpecificErrorHandler);
        }

        public void Deleted(IDistribution task)
        {
            ClientSpecificDeletedHandler(TaskCreate(task));
        }

        protected abstract void ClientSpecificCompleteHandler(DistributionCreate task);
        protected abstract void ClientSpecificErrorHandler   (DistributionCreate task);
        protected abstract void ClientSpecificDeletedHandler (DistributionCreate task);

        private static DistributionCreate TaskCreate(IDistribution task)
        {
            NORSALIOAssert.Argument(task is DistributionCreate, "Only DistributionCreate task expected.");
            return (DistributionCreate)task;
        }
    }
}
