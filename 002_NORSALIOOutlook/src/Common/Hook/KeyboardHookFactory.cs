/*
 * Builds keyboard hooks, giving every new KeyboardHook the same IUserMessage that was passed to
 * the factory.
 */
using NORSALIO.Common;

namespace NORSALIO.Outlook.Common.Hook
{
	public class KeyboardHookFactory : IKeyboardHookFactory
	{
        private IUserMessage userMessage;
        
        public KeyboardHookFactory( IUserMessage userMessage)
		{
			this.userMessage = userMessage;
		}

        public IKeyboardHook Create()
        {
            return new KeyboardHook(userMessage);
        }
	}
}
