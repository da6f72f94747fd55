/*
 * Supplies the folders dialog with folder creators. Each NewCreator call builds a new
 * FolderCreator bound to the given browser, sharing the dialog factory, web service factory and
 * message utility passed to the constructor.
 */
using NORSALIO.Browser.Operations.Create;
using NORSALIO.WS;
using NORSALIO.Outlook.Main.Config;

namespace NORSALIO.Browser
{
  class OlOptionsFolderCreatorFactory: IOlOptionsFolderCreatorFactory
  {
    ICreateFolderDialogFactory dlgFactory;
    IFTHWebServiceFactory wsFactory;
    IFolderCreatorMessageUtil messageUtil;

    public OlOptionsFolderCreatorFactory(ICreateFolderDialogFactory dlgFactory,
        IFTHWebServiceFactory wsFactory, IFolderCreatorMessageUtil messageUtil)
    {
      this.dlgFactory = dlgFactory;
      this.wsFactory = wsFactory;
      this.messageUtil = messageUtil;
    }

    #region IOlOptionsFolderCreatorFactory Members

    public IFolderCreator NewCreator(IBrowserFacade browser)
    {
      return new FolderCreator(dlgFactory, wsFactory, messageUtil, browser);      
    }

    #endregion
  }
}
