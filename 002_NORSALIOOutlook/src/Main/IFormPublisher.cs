/*
 * Publishes forms only when needed; the check is left to the implementation.
 */
namespace NORSALIO.Outlook.Main
{
    public interface IFormPublisher
    {
        void PublishFormsIfNeeded();
    }
}
