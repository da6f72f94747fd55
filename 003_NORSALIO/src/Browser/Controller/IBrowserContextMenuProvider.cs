/*
 * Fills a context-menu template keyed by BrowserContextMenuItemType, using the focused area, the
 * entry and the selection. It also fills the back and forward menus.
 */
using System.Windows.Forms;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.View;
using NORSALIO.Common.GUI;

namespace NORSALIO.Browser.Controller
{
    public interface IBrowserContextMenuProvider
    {
        void FillContextMenu(FocusedArea area, IModelEntry entry, Selection selection, IContextMenuTemplate<BrowserContextMenuItemType> menuTemplate);
        void FillForwardMenu(Menu menu);
        void FillBackMenu(Menu menu);
    }
}
