using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Common.Hook
{
	/// <summary>
	/// A keyboard hook on the calling (Outlook's GUI) thread. A key pressed down that matches the
	/// filter raises KeyPressed and is kept from the window; any other key goes on. Errors of the
	/// handlers are shown through the user message sink, so the hook chain is never broken.
	/// </summary>
	public class KeyboardHook : IKeyboardHook
	{
		[DllImport("user32.dll")]
		private static extern IntPtr SetWindowsHookEx(HookType hookType, HookProc hookProc, IntPtr hInstance, int threadId);

		[DllImport("user32.dll")]
		private static extern bool UnhookWindowsHookEx(IntPtr hHook);

		[DllImport("user32.dll")]
		private static extern int CallNextHookEx(IntPtr hHook, int code, IntPtr wParam, IntPtr lParam);

		[DllImport("kernel32.dll")]
		private static extern int GetCurrentThreadId();

		private const int HC_ACTION = 0;
		private const long KEY_UP_FLAG = 0x80000000;

		private IUserMessage userMessage;
		private List<KeyStroke> filter = new List<KeyStroke>();
		private IntPtr hook = IntPtr.Zero;
		private HookProc hookProc;

		public event BinaryAction<object, KeyboardHookEventArgs> KeyPressed;

		public KeyboardHook(IUserMessage userMessage)
		{
			this.userMessage = userMessage;
			// Kept in a field so the delegate lives as long as the hook.
			hookProc = OnHook;
		}

		public void Install()
		{
			if (hook == IntPtr.Zero)
				hook = SetWindowsHookEx(HookType.WH_KEYBOARD, hookProc, IntPtr.Zero, GetCurrentThreadId());
		}

		public void Uninstall()
		{
			if (hook != IntPtr.Zero)
			{
				UnhookWindowsHookEx(hook);
				hook = IntPtr.Zero;
			}
		}

		public void AddFilter(KeyStroke key)
		{
			filter.Add(key);
		}

		public void SetFilter(List<KeyStroke> keys)
		{
			filter = new List<KeyStroke>(keys);
		}

		private int OnHook(int code, IntPtr wParam, IntPtr lParam)
		{
			try
			{
				if (code == HC_ACTION && (lParam.ToInt64() & KEY_UP_FLAG) == 0)
				{
					Keys modifiers = Control.ModifierKeys;
					KeyStroke key = new KeyStroke((Keys)wParam.ToInt32(), (modifiers & Keys.Control) != 0, (modifiers & Keys.Alt) != 0, (modifiers & Keys.Shift) != 0);
					if (filter.Contains(key))
					{
						NORSALIO.Common.CollectionUtils.Fire.Event(KeyPressed, this, new KeyboardHookEventArgs(key));
						return 1;
					}
				}
			}
			catch (Exception e)
			{
				userMessage.ShowError(e);
			}
			return CallNextHookEx(hook, code, wParam, lParam);
		}

		public void Dispose()
		{
			Uninstall();
		}
	}
}
