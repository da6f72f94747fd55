/*
 * Disposable dialog showing an attachment, with a converter that supplies its path string.
 */
using System;
using NORSALIO.Common.Distribution;

namespace NORSALIO.Outlook.MyDistrib
{
    public interface IAttachmentPathDialog : IDisposable
    {
        void Show(IAttachment attachment, Converter<IAttachment, string> pathGetter);
    }
}
