/*
 * Lists the browser commands that controls and shortcuts can be bound to. IBrowserControlsRegistry
 * uses these values as keys when it maps controls to actions. The commands cover navigation,
 * transfers, folder edits, pane view modes, selection, help, login and icon arrangement.
 */
namespace NORSALIO.Browser
{
    /// <summary>
    /// Actions which can be performed in browser.
    /// </summary>
    public enum BrowserActions
    {
        VIEW_TRANSFER_MANAGER,
        NAVIGATE_BACK,
        NAVIGATE_FORWARD,
        NAVIGATE_UP,
        REFRESH,
        UPLOAD_FILES,
        UPLOAD_FOLDERS,
        UPLOAD_DEFAULT,
        DOWNLOAD,
        NAVIGATE,
        SEND_THRU,
        MOVE,
        CREATE_FOLDER,
        DELETE,
        RENAME,
        PROPERTIES,
        SWITCH_FILES_PANE_VIEW,
        /// <summary>
        /// DETAILS, LIST and ICONS name the three files-pane view modes. SWITCH_FILES_PANE_VIEW is
        /// a separate member from them.
        /// </summary>
        FILES_PANE_VIEW_DETAILS,
        FILES_PANE_VIEW_LIST,
        FILES_PANE_VIEW_ICONS,
        SHOW_FOLDERS_PANE,
        SELECT_ALL,
        INVERT_SELECTION,
        OPTIONS,
        HELP,
        HELP_ABOUT,
        LOGIN,
        /// <summary>
        /// ARRANGE_ICONS_BY is a member of its own, apart from the five sort keys that follow it.
        /// </summary>
        ARRANGE_ICONS_BY,
        ARRANGE_ICONS_BY_NAME,
        ARRANGE_ICONS_BY_SIZE,
        ARRANGE_ICONS_BY_TYPE,
        ARRANGE_ICONS_BY_CREATED_DATE,
        ARRANGE_ICONS_BY_MODIFIED_DATE
    }
}
