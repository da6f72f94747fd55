/*
 * Callback that receives one browsing error as BrowsingErrorArgs.
 */
namespace NORSALIO.Browser.ErrorHandler
{
    public interface IErrorHandler
    {
        void HandleError(BrowsingErrorArgs args);
    }
}
