/*
 * Slots of the browser context menu. IBrowserContextMenuProvider fills an IContextMenuTemplate
 * keyed by these values.
 */
namespace NORSALIO.Browser.View
{
    public enum BrowserContextMenuItemType
    {
        SEND_THRU,
        DOWNLOAD,
        UPLOAD,
        DELETE,
        RENAME,
        REFRESH,
        PROPERTIES,
        INSERT,
        INSERT_AND_KEEP_OPEN,
        OPEN,
        MOVE,
        CREATE,
        SELECT_ALL,
        STOP_SEARCH,
        SEARCH_AGAIN,
        ARRANGE_ICONS_BY
    }
}
