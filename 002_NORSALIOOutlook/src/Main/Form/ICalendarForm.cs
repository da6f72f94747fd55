/*
 * Disposable date picker shown with an initial date and a selection callback; its position is
 * settable and its size read-only.
 */
using System;

namespace NORSALIO.Outlook.Main.Form
{
    public interface ICalendarForm : IDisposable
    {
        void Show(DateTime initialDate, Action<DateTime> onDateSelected);
        int Left { get; set; }

        int Top { get; set; }

        int Width { get; }

        int Height { get; }
    }
}
