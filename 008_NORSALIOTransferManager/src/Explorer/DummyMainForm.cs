namespace NORSALIO.TransferManager.Explorer
{
	/// <summary>
	/// A no-op main form: it is never logged in and ignores the title and errors.
	/// </summary>
	internal class DummyMainForm : IExplorerMainForm
	{
		#region IExplorerMainForm Members

		public bool LoggedIn
		{
			get { return false; }
			set { }
		}

		public string Title
		{
			set { }
		}

		public void ShowErrorOnTop(string errorDescription)
		{
		}

		#endregion IExplorerMainForm Members
	}
}
