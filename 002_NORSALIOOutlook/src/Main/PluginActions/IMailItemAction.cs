using NORSALIO.Common.GUI.Actions;
using _MailItem = Microsoft.Office.Interop.Outlook._MailItem;

namespace NORSALIO.Outlook.Main.PluginActions
{
	/// <summary>
	/// An action on one mail item (reply, reply all, forward THRU); the item is given as Arg
	/// before Execute.
	/// </summary>
	public interface IMailItemAction : IArgAction<_MailItem>
	{
	}
}
