/*
 * Ribbon callbacks keyed by string ids: execute an action, report visibility and report
 * enablement.
 */
namespace NORSALIO.Outlook.Main.Form
{
    public interface IInspectorRibbonListener
    {
        bool ExecuteAction(string actionId);

        bool IsVisible(string controlId);

        bool IsEnabled(string actionId);
    }
}
