/*
 * Disposable file chooser whose ShowDialog takes a server plus a listener for attachment lists
 * paired with a server, and returns a WinForms DialogResult; BindToServer and UnbindFromServer
 * take no arguments.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using DialogResult = System.Windows.Forms.DialogResult;

namespace NORSALIO.Outlook.Main.Form.Attachment.Browser
{
    public interface IFileChooser : IDisposable
    {
        DialogResult ShowDialog(IServerKey server,
                                BinaryAction<List<IAttachment>, IServerKey> attachmentsListener);
        void UnbindFromServer();
        void BindToServer();
    }
}
