/*
 * State of a subclassed inspector window: its HWnd plus activation and close flags.
 */
using System;

namespace NORSALIO.Outlook.Main.Form
{
    public interface IInspectorSubclasser
    {
        bool InActivate { get; set; }

        bool CloseHappened { get; }

        bool Closed { get; set; }

        IntPtr HWnd { get; }
    }
}
