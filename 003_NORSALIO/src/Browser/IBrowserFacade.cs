/*
 * Single access point to one assembled browser. It exposes the model, navigation, controller,
 * selection, context-menu notification, the files, folders and toolbar views, the two error
 * handler chains and the updater factory. It is disposable.
 */
using System;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.View.FilesPane;
using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.Browser.View.Toolbar;

namespace NORSALIO.Browser
{
    public interface IBrowserFacade: IDisposable
    {
        IModelUpdate Model { get; }
        IBrowser Browser { get; }
        Controller.IBrowserController Controller { get; }
        ISelectionProvider SelectionProvider { get; }
        ISelectionChanger SelectionChanger { get; }
        IBrowserContextMenuNotify ContextMenuNotify { get; }
        IFilesPaneView FilesPaneView { get; }
        IFoldersPaneView FoldersPaneView { get; }
        IToolbarView ToolbarView { get; }
        ErrorHandlersChain ActiveHandlers { get; }
        ErrorHandlersChain SilentHandlers { get; }
        IModelUpdaterFactory UpdaterFactory { get; }
    }
}
