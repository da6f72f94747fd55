/*
 * View that registers controls, fills a BrowserActionsPolicy, and can be disabled.
 */
using System;
using NORSALIO.Browser.Controller;

namespace NORSALIO.Browser.View
{
    public interface IBrowserView: IDisposable
    {
        void Init(IBrowserControlsRegistry controlsRegistry);
        void FillActionsPolicy(BrowserActionsPolicy policy);
        void Disable ();
    }
}
