/*
 * Builds browser facades in three setups that differ in the parts they receive.
 */
using NORSALIO.Browser.Model;
using NORSALIO.Browser.View.FilesPane;
using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.Browser.View.Toolbar;

namespace NORSALIO.Browser
{
    public interface IBrowserFacadeFactory
    {
        /// <summary>
        /// Only this variant takes an IDragNDropHandler. It also gets the controls registry and the
        /// files pane, folders pane and toolbar controls.
        /// </summary>
        IBrowserFacade CreateTMBrowser (IModelUpdate model, IDragNDropHandler dropHandler, IBrowserControlsRegistry controls,
                                   FilesPaneControls filesPaneControls, FoldersPaneControls foldersPaneControls,
                                   ToolbarControls toolbarControls);
        /// <summary>
        /// Takes the same parts as CreateTMBrowser, but no drag-and-drop handler.
        /// </summary>
        IBrowserFacade CreateOLBrowser (IModelUpdate model, IBrowserControlsRegistry controls,
                                   FilesPaneControls filesPaneControls, FoldersPaneControls folderPaneControls,
                                   ToolbarControls toolbarControls);
        /// <summary>
        /// Needs only the model and the folders pane controls.
        /// </summary>
        IBrowserFacade CreateFoldersBrowser (IModelUpdate model, FoldersPaneControls foldersPaneControls);
    }
}
