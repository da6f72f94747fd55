/*
 * Notification with a Display call and a settable DontShowAgain flag.
 */
namespace NORSALIO.Outlook.Main.Form
{
    public interface INorsalioEditCloseNotificationForm
    {
        bool DontShowAgain { get; set; }
        void Display();
    }
}
