using System;

namespace NORSALIO.Outlook.Common.Hook
{
    /// <summary>
    /// Delegate declaration of Hook Procedure
    /// </summary>
    public delegate int HookProc(int code, IntPtr wParam, IntPtr lParam);
}
