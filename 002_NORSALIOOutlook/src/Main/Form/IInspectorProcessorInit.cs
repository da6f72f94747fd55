/*
 * Processor type the factory returns; its Init takes the Inspector and an IInspectorGuiManager.
 */
using System;
using NORSALIO.Outlook.Main.Form.GUI;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
    public interface IInspectorProcessorInit : IInspectorProcessor, IDisposable
    {
        void Init(Inspector newInspector, IInspectorGuiManager guiManager);
    }
}
