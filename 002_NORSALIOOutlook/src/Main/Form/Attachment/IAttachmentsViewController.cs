/*
 * Disposable controller set up by Init with a view and a path dialog; it returns attachments, adds
 * a server's attachments with a bool result, saves state, takes outbox notifications, and raises
 * ModelUpdated with two lists, the shape IAttachFilesAndFolders.OnAttachmentsChanged takes as was
 * and current.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.MyDistrib;
using NORSALIO.WS;

namespace NORSALIO.Outlook.Main.Form.Attachment
{
    public interface IAttachmentsViewController : IDisposable
    {
        void Init(IAttachmentsView aView, IAttachmentPathDialog aPathDialog);
        List<IAttachment> GetAttachments();
        bool AddAttachments(IServerKey server, List<IAttachment> attachments);
        bool ResetEnabled { get; set; }

        void SaveState();
        void NotifyOutboxChanged();

        event BinaryAction<List<IAttachment>, List<IAttachment>> ModelUpdated;
    }
}
