/*
 * GUI manager variant that also accepts an IInspectorGuiStrategy through SetStrategy.
 */
using System;

namespace NORSALIO.Outlook.Main.Form.GUI
{
    public interface IInspectorGuiManagerInit : IInspectorGuiManager, IInspectorRibbonListener, IDisposable
    {
        void SetStrategy(IInspectorGuiStrategy strategy);
    }
}
