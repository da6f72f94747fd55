/*
 * Keeps the dialog factory, web-service factory and message utility given at construction. It
 * hands them to a new FolderCreator for each browser passed in.
 */
using NORSALIO.WS;
using NORSALIO.Browser;
using NORSALIO.Browser.Operations.Create;

namespace NORSALIO.Config.GUI {
    internal class FolderCreatorFactory: IFolderCreatorFactory {
        private ICreateFolderDialogFactory dlgFactory;
        private IFolderCreatorMessageUtil messageUtil;
        private IFTHWebServiceFactory wsFactory;

        public FolderCreatorFactory(ICreateFolderDialogFactory dlgFactory, 
            IFTHWebServiceFactory wsFactory, IFolderCreatorMessageUtil messageUtil) {
            
            this.dlgFactory = dlgFactory;
            this.wsFactory = wsFactory;
            this.messageUtil = messageUtil;
        }
        /// <summary>
        /// Every call builds a separate creator bound to the given browser, while the three stored
        /// dependencies are shared by all creators.
        /// </summary>
        public IFolderCreator NewCreator(IBrowserFacade browser) {
            return new FolderCreator(dlgFactory, wsFactory, messageUtil, browser);
        }

    }
}
