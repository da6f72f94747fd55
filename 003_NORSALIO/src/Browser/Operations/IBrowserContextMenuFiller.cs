/*
 * Fills a context menu from ContextMenuArgs, the same type that BeforeShowContextMenu carries.
 */
using System.Windows.Forms;
using NORSALIO.Browser.Controller;
using NORSALIO.Browser.Model;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.Utils;
namespace NORSALIO.Browser.Operations
{
#region ContextMenuFiller stuff

    public interface IBrowserContextMenuFiller
    {
        void FillContextMenu( ContextMenuArgs args );
    }

#endregion
}
