/*
 * What a GUI strategy may use of its manager: the mail item, registering and unregistering
 * controls per PluginAction, a write-only toolbar customization switch, and disabling a list of
 * keyboard shortcuts.
 */
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Outlook.Main.PluginActions;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form.GUI.Strategies
{
    public interface IInspectorGuiManagerControl
    {
        _MailItem Item { get; }

        void RegisterControl(PluginAction actionType, IActionControl control);

        void UnregisterControl(PluginAction actionType, IActionControl control);

        bool AllowToolbarsCustomization { set; }

        void DisableShortcuts(List<KeyStroke> shortcuts);
    }
}
