/*
 * Returns the Init-capable processor type for a given inspector.
 */
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
    public interface IInspectorProcessorFactory
    {
        IInspectorProcessorInit CreateProcessor(_Inspector inspector);
    }
}
