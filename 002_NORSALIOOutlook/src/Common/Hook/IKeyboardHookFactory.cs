/*
 * Factory whose Create returns an IKeyboardHook and leaves construction to implementers.
 */
namespace NORSALIO.Outlook.Common.Hook
{
    public interface IKeyboardHookFactory
    {
        IKeyboardHook Create();
    }
}
