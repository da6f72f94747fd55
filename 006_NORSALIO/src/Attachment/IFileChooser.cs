/*
 * Declares a disposable chooser that shows a dialog for one server and hands the picked
 * attachments, plus that server, to a listener.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Utils;
using NORSALIO.WS;

namespace NORSALIO.Attachment
{
    public interface IFileChooser : IDisposable
	{
	    void ShowDialog(IServerKey server, BinaryAction<List<IAttachment>, IServerKey> attachmentsListener);
	    void UnbindFromServer();
        void BindToServer();
	    bool UseInsertAndKeepOpenAction { get; set; }
	}
}
