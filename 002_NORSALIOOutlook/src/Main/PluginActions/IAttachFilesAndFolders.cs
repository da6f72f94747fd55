using System.Collections.Generic;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Outlook.Main.Form;

namespace NORSALIO.Outlook.Main.PluginActions
{
    /// <summary>
    /// THRU Inpsector action to handle Attach Files/Folders command
    /// </summary>
    public interface IAttachFilesAndFolders: IThruProcessorAction, IArgAction<NORSALIO.Outlook.Main.Form.ITHRUInspectorProcessor>
    {
        /// <summary>
        /// Receives the list before and after a change, in that order.
        /// </summary>
        void OnAttachmentsChanged(List<IAttachment> was, List<IAttachment> current);
    }
}
