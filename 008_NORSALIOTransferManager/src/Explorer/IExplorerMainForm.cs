
/*
 * Main explorer form: a login flag, a write-only title and an error shown on top.
 */
namespace NORSALIO.TransferManager.Explorer
{
	public interface IExplorerMainForm
	{
		bool LoggedIn { get; set; }

		string Title { set; }

		void ShowErrorOnTop(string errorDescription);
	}
}
