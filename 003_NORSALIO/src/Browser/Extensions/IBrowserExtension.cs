
/*
 * Declares what a browser extension provides: setup from a facade and a controls registry, an
 * enable switch, a model-updater factory, actions, showing and hiding action controls, and
 * disposal.
 */
using NORSALIO.Browser.Model;
using NORSALIO.Browser.View.FilesPane;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.WS;
using NORSALIO.Common;

namespace NORSALIO.Browser.Extensions
{
    public interface IBrowserExtension : System.IDisposable
    {
        void Init(IBrowserFacade facade, IBrowserControlsRegistry controls);
        bool Enabled { set; }
        NORSALIO.Browser.Model.ICustomModelUpdaterFactory ModelUpdaterFactory { get; }
        IActionsContainer Actions { get; }
        void HideActionControls();
        void ShowActionControls();
    }
}
