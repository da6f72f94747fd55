/*
 * Hook event delegate whose cancel flag is passed by ref, so a handler's assignment reaches the
 * code that raised the event.
 */
namespace NORSALIO.Outlook.Common.Hook
{
    public delegate void HookEventHandler(object sender, HookEventArgs e, ref bool cancel);
}
