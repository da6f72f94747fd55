/*
 * Holds added tasks and a settable interval, and is controlled through Start and Stop.
 */
namespace NORSALIO.Common
{
    public interface IScheduler
    {
        void AddTask(ISchedulerTask task);
        void RemoveTask(ISchedulerTask task);
        long Interval { get; set; }
        void Start();
        void Stop();
    }
}
