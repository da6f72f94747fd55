/*
 * Disposable attachment list view: it displays an Attachments set, refreshes and lays itself out,
 * takes an AttachmentActionType-to-IAction map with per-action visibility, can select all, and
 * raises SelectionChanged with the selected attachments and Activated with a single one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI;

namespace NORSALIO.Outlook.Main.Form.Attachment
{
    public interface IAttachmentsView : IDisposable
    {
        void DisplayAttachments(Attachments attachments);
        void Refresh();
        void BindActions(Dictionary<AttachmentActionType, IAction> actions);
        void SetActionVisibility(AttachmentActionType actionToHide, bool status);
        /// <summary>
        /// Write-only: callers supply a handler that receives key events but cannot read it back.
        /// </summary>
        Action<KeyEventArgs> KeyProcessor { set; }
        void Layout();
        void SelectAll();
        List<IAttachment> SelectedItems { get; }

        event Action<List<IAttachment>> SelectionChanged;
        event Action<IAttachment> Activated;
    }
}
