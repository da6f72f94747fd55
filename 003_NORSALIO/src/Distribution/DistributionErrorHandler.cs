/*
 * Decides, by exception type, how a failed distribution update or creation is reported through
 * IDistributionErrorMessages and what side effects follow. Side effects include expiring the
 * server's session, disabling the protected-message feature and pruning unavailable attachments.
 * CreationError runs a fixed sequence: feature disable, attachment removal, the caller's own
 * handler, session expiry, then the message. The exception-type checks run in order, so the first
 * matching branch wins.
 */
using System;
using System.Collections.Generic;

using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Exceptions;
using NORSALIO.Common.Utils;
using NORSALIO.Distribution.Processing;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using NORSALIO.WS.Exceptions.ServerExceptions;
using NORSALIO.WS.Features;

namespace NORSALIO.Distribution {
	public class DistributionErrorHandler : IDistributionErrorHandler {
		private IFeaturesStorage featuresStorage;
		private IDistributionErrorMessages errorMessages;
		private ISessionRegistry sessionRegistry;

		public DistributionErrorHandler(IFeaturesStorage featuresStorage, ISessionRegistry sessionRegistry,
			IDistributionErrorMessages errorMessages) {

			NORSALIOAssert.NotNull(featuresStorage, "featuresStorage");
			NORSALIOAssert.NotNull(sessionRegistry, "sessionRegistry");
			NORSALIOAssert.NotNull(errorMessages, "errorMessages");

			this.featuresStorage = featuresStorage;
			this.sessionRegistry = sessionRegistry;
			this.errorMessages = errorMessages;
		}

		public void UpdatingError(DistributionUpdate update) {
			NORSALIOAssert.NotNull(update, "update");
			
			// A server change expires the session, shows an interruption warning, and then also
			// reports an invalid account.
			if (update.Error is ServerChangedException) {
				ServerChangedException error = (ServerChangedException)update.Error;
				ExpireSession(update.Key.Server, error);
				errorMessages.ShowWarn(error.DistributionUpdateInterrupted());
				InvalidAccount();
			} else if (update.Error is AccessDeniedServerException) {
				InvalidAccount();
			} else if (update.Error is SmtpRecipientNotFoundException) {
				errorMessages.ShowSmtpError(update.NotEmptySubject);
			} else if (!(update.Error is UserNotLoggedInException)) {
				errorMessages.ShowUpdateError(update.Error);
			}
		}

		public void CreationError(DistributionCreate create, Action<DistributionCreate> clientSpecificHandler) {
			DisableNotSupportedServerFeatures(create);
			RemoveNotAvailableAttachments(create);
			// Runs after unavailable attachments are pruned, so the client handler sees the
			// reduced list, and before the session is expired.
			clientSpecificHandler.Invoke(create);
            ExpireSessionIfNeeded(create);
			ShowCreationError(create);
		}

	    private void ExpireSessionIfNeeded(DistributionCreate create) {
	        // Both server changes and processing failures expire the session for the task's
	        // server.
	        if ((create.Error is ServerChangedException) || (create.Error is DistributionProcessingException)) {
                ExpireSession(create.Key.Server, create.Error);
	        }
	    }

		private void DisableNotSupportedServerFeatures(DistributionCreate create) {
			if (create.Error is ProtectedMessageNotSupportedServerException) {
				featuresStorage.FeatureDisabled(create.Key.Server, ServerFeature.PROTECTED_MESSAGE);
			}
		}

		private void ShowCreationError(DistributionCreate create) {
			// No error and not-logged-in are silent.
			if (create.Error == null || (create.Error is UserNotLoggedInException)) {
                return;
                
            } else if (create.Error is ProtectedMessageNotSupportedServerException) {
				errorMessages.ShowUnsupportedProtectedMessageError(create.Key.Server);
			} else if (create.Error is AttachmentsNotAvailableException) {
			    AttachmentsNotAvailableException error = (AttachmentsNotAvailableException) create.Error;
                // A message appears only when no attachments remain; a partial loss is silent.
                if (!error.HasAttachmentsLeft) {
                    errorMessages.ShowErrorWarn(create.Error);
                }
			} else if (create.Error is ServerChangedException) {
				ServerChangedException error = (ServerChangedException) create.Error;
				errorMessages.ShowWarn(error.DistributionPostingInterrupted(create.Info.Attachments));
			} else if(create.Error is DistributionSystemStoppedException) {
			    return;
			} else if (create.Error is DistributionProcessingException) {
				errorMessages.ShowError(create.Error);
			} else if (create.Error is SmtpRecipientNotFoundException) {
				errorMessages.ShowSmtpError(create.NotEmptySubject);
			} else {
				errorMessages.ShowCreationError(create.Error);
			}
		}

		public void InvalidAccount() {
			errorMessages.ShowInvalidAccountError();
		}

	    private void ExpireSession(IServerKey server, Exception reason) {
            ISession session = sessionRegistry.GetSession(server);
            // With no registered session for the server there is nothing to expire.
            if (session != null) {
                session.Expire(reason);
            }
	    }

	    private static void RemoveNotAvailableAttachments(DistributionCreate create) {
			if (create.Error is AttachmentsNotAvailableException) {
				List<IAttachment> attachments = create.Info.Attachments;
				AttachmentsNotAvailableException notAvailableIDs = (AttachmentsNotAvailableException) create.Error;
				
				// Each unavailable attachment is removed from the list returned by
				// Info.Attachments; List.Remove ignores attachments that are not present.
				foreach(IAttachment attachment in notAvailableIDs.Attachments) {
					attachments.Remove(attachment);
				}
			}
		}
	}
}
