/*
 * Wraps a configuration model in an IRestartOptions view, read-only or writable to match the model
 * passed in.
 */
namespace NORSALIO.TransferManager.Config
{
    public interface IRestartOptionFactory
    {
        IRestartOptions CreateReadOnlyRetryOptions(ITMConfigurationModel model);

        IRestartOptions CreateWritableRetryOptions(ITMWritableConfigurationModel model);

    }
}
