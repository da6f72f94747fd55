/*
 * Keyboard hook that does nothing: its install, uninstall, filter and dispose calls are empty, and
 * KeyPressed keeps its subscribers but is never raised. StandardForward uses it when the
 * DisableHooks debug parameter is set.
 */
namespace NORSALIO.Outlook.Main.PluginActions
{
	using System.Collections.Generic;
	using NORSALIO.Outlook.Common.Hook;
	using NORSALIO.Common;
	using NORSALIO.Common.Utils;

	internal class DummyHook: IKeyboardHook
	{

		private BinaryAction<object, KeyboardHookEventArgs> keyPressed;

		public void Install()
		{
		}
		
		public void Uninstall()
		{
		}
		
		public void AddFilter(KeyStroke key)
		{
		}
		
		public void SetFilter(List<KeyStroke> keys)
		{
		}

		public event BinaryAction<object, KeyboardHookEventArgs> KeyPressed {

			add { keyPressed += value; }

			remove { keyPressed -= value; }
		}

		public void Dispose()
		{
		}
	}
}
