using System.Windows.Forms;

namespace NORSALIO.Common.GUI
{
    /// <summary>
    /// Represents menu items as array which is ordered by entries
    /// belonging to specified displaying context
    /// e.g. Eleven entries of ContextMenu in TM application are ordered
    /// in one array and can be filled by enum value for corresponding item in TM.
    /// </summary>
    public interface IContextMenuTemplate<MenuItemType>
    {
        /// <summary>
        /// MenuItemType is the slot key, for example BrowserContextMenuItemType in
        /// IBrowserContextMenuProvider.
        /// </summary>
        void SetItem(MenuItemType type, MenuItem item);
        MenuItem[] Items { get; }
        void Reset();
    }
}
