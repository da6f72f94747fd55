/*
 * Creates an IInspectorGuiManager for a given inspector.
 */
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form.GUI
{
    public interface IInspectorGuiManagerFactory
    {
        IInspectorGuiManager CreateGuiManager(_Inspector inspector);
    }
}
