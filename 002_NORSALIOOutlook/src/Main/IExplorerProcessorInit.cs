/*
 * Explorer processor with an Init step taking the new Explorer.
 */
using System;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main
{
    public interface IExplorerProcessorInit: IExplorerProcessor, IDisposable
    {
        void Init(Explorer newExplorer);
    }
}
