/*
 * Looks up the processor for an inspector and removes a processor from the registry.
 */
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
    public interface IInspectorProcessorRegistry
    {
        IInspectorProcessor GetProcessor(Inspector inspector);

        void Remove(IInspectorProcessor proc);
    }
}
