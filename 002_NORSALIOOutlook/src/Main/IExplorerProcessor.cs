/*
 * Disposable wrapper for an Explorer that raises activate, deactivate, close, selection-change and
 * folder-deselected events whose first argument is an IExplorerProcessor, and exposes the current
 * selection, selected mail item and folder-kind flags.
 */
using System;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Main.PluginActions;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main
{
    public interface IExplorerProcessor : IDisposable
    {
        event Action<IExplorerProcessor> Activate;
        event Action<IExplorerProcessor> Deactivate;
        event Action<IExplorerProcessor> Close;

        event BinaryAction<IExplorerProcessor, ExplorerSelection> SelectionChanged;
        event Action<IExplorerProcessor> THRUFolderDeselected;

        ExplorerSelection Selection { get; }

        _MailItem SelectedItem { get; }

        bool MailFolderSelected { get; }

        bool OutboxSelected { get; }

        bool THRUFolderSelected { get; }

        void RegisterFolderActions(FolderActions folderActions);
    }
}
