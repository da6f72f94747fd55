/*
 * Disposable keyboard hook with explicit Install and Uninstall, key-stroke filters added one at a
 * time or set as a whole list, and a KeyPressed event.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Common.Hook
{
    public interface IKeyboardHook: IDisposable
    {
        event BinaryAction<object, KeyboardHookEventArgs> KeyPressed;

        void Install();
        void Uninstall();
        void AddFilter(KeyStroke key);
        void SetFilter(List<KeyStroke> keys);
    }
}
