/*
 * Holds the toolbar and the reply, reply-all and forward buttons of a mail form, and releases all
 * four together on Dispose.
 */
using System;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Toolbars;

namespace NORSALIO.Outlook.Main.Form
{
	public class NORSALIOMailFormButtons : IDisposable
	{
		private IToolbar toolbar;
		private IOLButton reply;
		private IOLButton replyAll;
		private IOLButton forward;

		public NORSALIOMailFormButtons(IToolbar toolbar, IOLButton reply, IOLButton replyAll, IOLButton forward)
		{
			this.toolbar = toolbar;
			this.reply = reply;
			this.replyAll = replyAll;
			this.forward = forward;
		}

		public IToolbar Toolbar
		{
			get { return toolbar; }
		}

		public IOLButton Reply
		{
			get { return reply; }
		}

		public IOLButton ReplyAll
		{
			get { return replyAll; }
		}

		public IOLButton Forward
		{
			get { return forward; }
		}

		public void Dispose()
		{
			// Safe.Dispose is used for each button, so a failure on one does not skip the rest.
			Safe.Dispose(toolbar);
			Safe.Dispose(reply);
			Safe.Dispose(replyAll);
			Safe.Dispose(forward);
		}
	}
}
