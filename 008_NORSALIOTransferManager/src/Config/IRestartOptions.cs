/*
 * Restart settings grouped as one mutable unit: whether a restart is needed, the delay, the
 * maximum restart count and an Override flag, each readable and settable.
 */
using NORSALIO.Config;

namespace NORSALIO.TransferManager.Config
{
    public interface IRestartOptions
    {
        bool IsNeedToRestart
        {
            get; set;
        }

        int RestartDelay
        {
            get; set;
        }

        int MaxRestartCount
        {
            get; set;
        }

        bool Override
        {
            get; set;
        }
    }
}
