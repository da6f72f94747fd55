/*
 * Binds the reply, reply-all and forward actions to the inspector's item and registers them with
 * the GUI manager under their plugin action keys. The file-attach action is registered too, but it
 * only shows an error. The three actions are set through write-only properties, so they must be
 * assigned before OnInit runs.
 */
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.Main.PluginActions;
using Microsoft.Office.Interop.Outlook;
using log4net;

namespace NORSALIO.Outlook.Main.Form
{
    public class MailInspectorProcessor: BaseInspectorProcessor
    {
        private IMailItemAction reply;
        private IMailItemAction replyAll;
        private IMailItemAction forward;
		
		public IMailItemAction Reply { set { reply= value; } }
		public IMailItemAction ReplyAll { set { replyAll= value; } }
		public IMailItemAction Forward { set { forward= value; } }
		
        /// <summary>
        /// An unset action property makes its Arg assignment throw NullReferenceException, so
        /// registration stops at that action.
        /// </summary>
        protected override void OnInit()
        {       
            reply.Arg= Item; GuiManager.RegisterAction(PluginAction.REPLY_THRU, reply);
            replyAll.Arg= Item; GuiManager.RegisterAction(PluginAction.REPLY_ALL_THRU, replyAll);
            forward.Arg= Item; GuiManager.RegisterAction(PluginAction.FORWARD_THRU, forward);
            GuiManager.RegisterAction(PluginAction.ATTACH_FILES, 
            	new SimpleAction(new NoArgsAction(StdandardAttach)));
        }
        
        /// <summary>
        /// Stands in for attaching files: it never attaches anything and only shows the restriction
        /// error.
        /// </summary>
        private static void StdandardAttach()
        {
        	Show.Error("Email attachments are restricted by the security policy.\n\rPlease contact your administrator.");
        }
    }
}
