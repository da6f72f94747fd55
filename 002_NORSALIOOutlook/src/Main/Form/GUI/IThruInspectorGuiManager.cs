/*
 * Inspector GUI manager that also supplies message regions, accepts an attachments controller and
 * raises InitFinished.
 */
using System;
using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Main.Form.GUI
{
    public interface IThruInspectorGuiManager : IInspectorGuiManager, IInspectorRibbonListener, IDisposable, IRegions
    {
        void RegisterAttachmentController(Attachment.IAttachmentsViewController controller);

        event NoArgsAction InitFinished;
    }
}
