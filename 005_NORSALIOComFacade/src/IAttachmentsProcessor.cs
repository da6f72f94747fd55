/*
 * COM-facing operations on one attachment set: dialog, attachments, saved state, server key,
 * session info and id.
 */
using NORSALIO.Common.Distribution;

namespace NORSALIO.ComFacade {
	public interface IAttachmentsProcessor {
		void ShowAttachDialog();
		object GetAttachments();
		void RestoreState();
		string GetSerializedServerKey();
		ISessionInfoRetriever GetSessionInfoRetriever();
		string GetId();
	}
}
