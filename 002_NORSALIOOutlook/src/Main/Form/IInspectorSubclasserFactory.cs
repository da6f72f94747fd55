/*
 * Disposable source of subclassers, each requested with an int id and an inspector.
 */
using System;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
    public interface IInspectorSubclasserFactory : IDisposable
    {
        IInspectorSubclasser GetInspectorSubclasser(int subclasserId, _Inspector inspector);
    }
}
