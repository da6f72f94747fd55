using NORSALIO.Common.GUI.Actions;
using NORSALIO.Outlook.Main.Form;

namespace NORSALIO.Outlook.Main.PluginActions
{
    /// <summary>
    /// SaveAndClose command processed in THRU Inspector
    /// </summary>
    public interface ISaveThruAndClose: IThruProcessorAction, IArgAction<NORSALIO.Outlook.Main.Form.ITHRUInspectorProcessor>
    {
        /// <summary>
        /// Set after a successful save so callers can tell the item changed.
        /// </summary>
        bool ItemUpdated { get; set; }
        /// <summary>
        /// True when saving is not allowed, so the action must not write the item.
        /// </summary>
        bool UpdateForbidden { get; }
    }
}
