/*
 * Disposable window wrapper initialized with an MSForms control and a view-source event handler.
 */
using System;
using MSForms;

namespace NORSALIO.Outlook.Main.Form
{
    public interface IMessageCtrlWnd : IDisposable
    {
        void Init(IControl ctrl, EventHandler viewSourceHandler);
    }
}
