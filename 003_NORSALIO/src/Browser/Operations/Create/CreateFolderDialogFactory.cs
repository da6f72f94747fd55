/*
 * Supplies a new CreateFolderDialog on each call, so callers depend only on the dialog interface.
 */
namespace NORSALIO.Browser.Operations.Create
{
	public class CreateFolderDialogFactory : ICreateFolderDialogFactory
	{
		public ICreateFolderDialog GetDialog()
		{
			return new CreateFolderDialog();
		}
	} // class CreateFolderDialogFactory

} // namespace NORSALIO.Browser.Operations.Create
