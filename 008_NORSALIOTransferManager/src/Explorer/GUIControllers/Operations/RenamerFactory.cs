/*
 * Keeps the web service factory, explorer mediator and invoker, and builds a new Renamer from them
 * on every CreateRenamer call. Each renamer therefore starts with its own RenameAction.
 */
using System.ComponentModel;
using NORSALIO.Browser;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
    class RenamerFactory : IRenamerFactory
    {
        private IFTHWebServiceFactory serviceFactory;
        private IExplorerMediator explorer;
        private ISynchronizeInvoke invoker;

        public RenamerFactory(IFTHWebServiceFactory serviceFactory, IExplorerMediator explorer, ISynchronizeInvoke invoker)
        {
            this.serviceFactory = serviceFactory;
            this.explorer = explorer;
            this.invoker = invoker;
        }

        public IRenamer CreateRenamer()
        {
            return new Renamer(serviceFactory, explorer, invoker);
        }
    }
}
