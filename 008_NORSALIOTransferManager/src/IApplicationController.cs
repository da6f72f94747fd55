/*
 * Form manager that can also open the transfer manager form on a given starting tab with startup
 * parameters.
 */
namespace NORSALIO.TransferManager
{
	public interface IApplicationController : ITmFormManager
	{
		void DisplayTransferManagerForm(TransferManagerFormTab startingTab, TmStartupParams args);
	}
}
