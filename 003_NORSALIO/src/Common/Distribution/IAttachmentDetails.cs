/*
 * Shows an attachment's details for a settable server key; AttachmentLocation lists four location
 * kinds, with Undefined as the default zero value.
 */
using NORSALIO.WS;
using log4net;

namespace NORSALIO.Common.Distribution
{
	public enum AttachmentLocation
	{
		Undefined,
		LocalWorkstation,
		LocalNetwork,
		ThruServer
	}

	public interface IAttachmentDetails
	{
		void ShowAttachmentDetails(IAttachment attachment);
		IServerKey Server { get; set; }
	}
}
