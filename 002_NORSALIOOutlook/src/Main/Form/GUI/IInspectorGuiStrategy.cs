/*
 * Pluggable inspector GUI behaviour: it creates, activates and deactivates command-bar buttons
 * through the manager control, answers visibility and enablement queries, and maps action ids to
 * PluginAction values.
 */
using NORSALIO.Outlook.Main.Form.GUI.Strategies;
using NORSALIO.Outlook.Main.PluginActions;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form.GUI
{
    public interface IInspectorGuiStrategy
    {
        void CreateButtons(CommandBars toolbars, IInspectorGuiManagerControl guiManager);

        void Activate(CommandBars toolbars, IInspectorGuiManagerControl guiManager);

        void Deactivate(CommandBars toolbars, IInspectorGuiManagerControl guiManager);

        bool IsVisible(string controlId);

        bool IsEnabled(string actionId);

        PluginAction GetActionType(string actionId);

        /// <summary>
        /// The interface is not IDisposable, so this Inspector-taking Dispose runs only when a
        /// caller invokes it explicitly.
        /// </summary>
        void Dispose(Inspector inspector);
    }
}
