/*
 * Creates an IExplorerProcessor for a given Explorer.
 */
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main
{
    public interface IExplorerProcessorFactory
    {
        IExplorerProcessor CreateProcessor(Explorer explorer);
    }
}
