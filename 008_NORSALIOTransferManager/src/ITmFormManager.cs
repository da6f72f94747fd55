/*
 * Shows the Tm form with the given startup parameters; TmFormManagerSingleton exposes this call
 * over remoting.
 */
namespace NORSALIO.TransferManager
{
	public interface ITmFormManager
	{
		void DisplayTmForm(TmStartupParams args);
	}
}
