/*
 * Disposable ribbon listener for one inspector: Init supplies its processor, RegisterAction maps
 * PluginAction values to IAction handlers, and CreateControls returns a bool.
 */
using System;
using NORSALIO.Common.GUI;
using NORSALIO.Outlook.Main.PluginActions;

namespace NORSALIO.Outlook.Main.Form.GUI
{
    public interface IInspectorGuiManager : IInspectorRibbonListener, IDisposable
    {
        void Init(IInspectorProcessor inspectorProcessor);

        void RegisterAction(PluginAction actionType, IAction action);

        bool CreateControls();
    }
}
