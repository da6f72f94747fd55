/*
 * Disposable explorer GUI: Init takes an Explorer, RegisterAction maps PluginAction values to
 * IAction handlers, and a write-only flag passes in folder selection.
 */
using System;
using NORSALIO.Common.GUI;
using NORSALIO.Outlook.Main.PluginActions;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main
{
    public interface IExplorerGUI: IDisposable
    {
        void Init(Explorer explorer);

        void RegisterAction(PluginAction actionType, IAction action);

        bool ThruFolderSelected { set; }
    }
}
