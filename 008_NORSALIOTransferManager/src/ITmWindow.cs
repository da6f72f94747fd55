/*
 * Window that is shown with startup parameters.
 */
namespace NORSALIO.TransferManager
{
	public interface ITmWindow
	{
		void Show(TmStartupParams showParams);
	}
}
