namespace NORSALIO.Outlook.Main.Form
{
	/// <summary>
	/// Lays out the protected message tab: the text box fills the tab above the warning label.
	/// The controls belong to the form, so Dispose only lets them go.
	/// </summary>
	public partial class ProtectedMessageTabLayoutManager
	{
		public ProtectedMessageTabLayoutManager(MSForms.UserForm protectedMsgTab, MSForms.IControl tbxProtectedMessage, MSForms.IControl lblWarning, MSForms.IControl lblAsterisk)
		{
			this.protectedMsgTab = protectedMsgTab;
			this.tbxProtectedMessage = tbxProtectedMessage;
			this.lblWarning = lblWarning;
			this.lblAsterisk = lblAsterisk;
		}

		public void Dispose()
		{
			protectedMsgTab = null;
			tbxProtectedMessage = null;
			lblWarning = null;
			lblAsterisk = null;
		}
	}
}
