/*
 * An attachment visitor that exposes a long Size for a settable server, can be stopped, and raises
 * ProgressChanged at a settable interval.
 */
using System;
using NORSALIO.WS;

namespace NORSALIO.Common.Distribution
{
	public interface IAttachmentSizeCalculator : IAttachmentVisitor
	{
		long Size { get; }
		IServerKey Server { get; set; }
		void Stop();

		event EventHandler ProgressChanged;

		int ProgressNotifyInterval { get; set; }
	}
}
