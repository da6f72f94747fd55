namespace NORSALIO.TransferManager.Config.GUI
{
	/// <summary>
	/// The connection-parameter fields of the general options page.
	/// </summary>
	public enum GuiCpControl { Url, TicketServerUrl, Password, Login }
}
