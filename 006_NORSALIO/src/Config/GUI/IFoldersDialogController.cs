/*
 * Declares a factory that makes folder creators for a browser, and a folder dialog controller that
 * reports its close through a callback.
 */
using NORSALIO.WS;

namespace NORSALIO.Config.GUI
{
    public interface IFolderCreatorFactory
    {
        NORSALIO.Browser.Operations.Create.IFolderCreator NewCreator(NORSALIO.Browser.IBrowserFacade browser);
    }

    public interface IFoldersDialogController
    {
        void ShowDialog(IServerKey server, string pathToExpand, System.Action<FoldersDialogArgs> dialogClose);

        bool IsShown { get; }
    }
}
