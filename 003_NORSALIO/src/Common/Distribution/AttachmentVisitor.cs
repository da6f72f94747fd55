using System;

namespace NORSALIO.Common.Distribution
{
	/// <summary>
	/// Runs one action for local attachments and another for remote ones.
	/// </summary>
	public class AttachmentVisitor : IAttachmentVisitor
	{
		private readonly Action<LocalAttachment> local;
		private readonly Action<RemoteAttachment> remote;

		public AttachmentVisitor(Action<LocalAttachment> local, Action<RemoteAttachment> remote)
		{
			this.local = local;
			this.remote = remote;
		}

		public void Visit(LocalAttachment att)
		{
			local(att);
		}

		public void Visit(RemoteAttachment att)
		{
			remote(att);
		}
	}
}
