/*
 * Shows a folders dialog for a server and a path to expand, handing FoldersDialogArgs to the
 * dialogClose callback; IsShown reports whether it is open.
 */
using System;
using NORSALIO.WS;
using NORSALIO.Browser;

namespace NORSALIO.Outlook.Main.Config
{
    public interface IFoldersDialogController
    {
        void ShowDialog(IServerKey server, string pathToExpand, Action<FoldersDialogArgs> dialogClose);
        bool IsShown { get; }
    }
}
