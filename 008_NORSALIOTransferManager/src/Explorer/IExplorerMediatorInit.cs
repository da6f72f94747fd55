/*
 * Setup view of the mediator that adds setters for the main form and the browser facade.
 */
using NORSALIO.Browser;

namespace NORSALIO.TransferManager.Explorer
{
	public interface IExplorerMediatorInit : IExplorerMediator
	{
		new IExplorerMainForm MainForm { set; }

		IBrowserFacade BrowserFacade { set; }
	}
}
