/*
 * One unit of work that an IScheduler runs through PerformTask.
 */
namespace NORSALIO.Common
{
    public interface ISchedulerTask
    {
        void PerformTask();
    }
}
