/*
 * Disposable handle for an open inspector: a settable Id, its Inspector and mail item, regions,
 * features, a ribbon listener looked up per ribbon control, and CloseInspector.
 */
using System;
using NORSALIO.Common;
using NORSALIO.Outlook.Main.Form.GUI;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
    public interface IInspectorProcessor : IDisposable
    {
        int Id { get; set; }

        IInspectorRibbonListener GetRibbonListener(Office2007.IRibbonControl control);

        IRegions Regions { get; }

        Inspector Inspector { get; }

        _MailItem Item { get; }

        IFeatured Features { get; }

        void CloseInspector(OlInspectorClose closeType);
    }
}
