using Microsoft.Office.Interop.Outlook;
using Redemption;

namespace NORSALIO.Outlook.Main.PluginActions
{
    /// <summary>
    /// Utility for service procedures used both in Explorer and Inspector plugin actions
    /// </summary>
    public interface IActionsHelper
    {
        /// <summary>
        /// Copy @item to Drafts folder - used for Standard..Action
        /// </summary>
        void DisplayInDrafts(NameSpace session, IRDOMail item, NORSALIO.Outlook.Main.Form.IItemUtils utils);

        /// <summary>
        /// Copy and process the standard item - used for Standard..Action
        /// </summary>
        void DisplayInDrafts(_MailItem item, NORSALIO.Outlook.Main.Form.IItemUtils utils);
    }
}
