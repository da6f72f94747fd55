/*
 * Builds an IFolderCreator from a given IBrowserFacade.
 */
using NORSALIO.Browser;
using NORSALIO.Browser.Operations.Create;

namespace NORSALIO.Outlook.Main.Config
{
    public interface IOlOptionsFolderCreatorFactory
    {
        IFolderCreator NewCreator(IBrowserFacade browser);
    }
}
