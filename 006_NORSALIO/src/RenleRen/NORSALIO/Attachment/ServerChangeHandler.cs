/*
 * Reacts to a server change by showing an error. The message comes from the exception, built from
 * the current attachment list.
 */
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;

using NORSALIO.Attachment;

using log4net;

namespace RenleRen.NORSALIO.Attachment
{
	public class ServerChangeHandler: IServerChangeHandler
	{
		private Attachments attachments = null;

		public ServerChangeHandler(Attachments attachments)
		{
			this.attachments = attachments;
		}

		/// <summary>
		/// The attachments are read at the moment of the change, not when the handler is
		/// constructed.
		/// </summary>
		public void HandleServerChange(ServerChangedException e)
		{		
			Show.Error(e.AttachmentFromAnotherServer(attachments.GetAttachments()));
		}
	}
}
