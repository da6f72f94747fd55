/*
 * Turns the flat arguments of a COM call into a CreateDistributionInfo and either hands it to the
 * distribution manager or only validates it. Both public entry points run their work inside
 * Process, which turns every exception into a false result, so COM callers get a boolean instead
 * of an exception. Sending filters the message first, resolves the serialized server key through
 * the registry, keeps the associated folder only when it sits directly under the current outbox,
 * and marks local attachments when it does not.
 */
using System;
using System.Collections;

using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Common.Distribution;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using NORSALIO.Distribution;
using NORSALIO.WS.Features;
using NORSALIO.Config;
using System.Collections.Generic;

namespace NORSALIO.ComFacade {
	/// <summary>
	/// Responsible for sending distribution: passes the data transmitted from COM part to
	/// a distribution manager.
	/// </summary>
	public class DistributionSender : IDistributionSender {
		private const int DEFAULT_ASSOCIATED_FOLDER_ID = -1;
		
		private readonly IDistributionManagerProxy manager;
		private readonly ICPRegistry cpRegistry;
		private readonly NORSALIO.WS.Features.IFeaturesProvider provider;
		private readonly IMessageFilter filter;
		private readonly IFTHWebServiceFactory serviceFactory;
		private readonly IConfigurationModel config;
		private readonly IUserMessage userMessage;
		
		public DistributionSender(IDistributionManagerProxy manager, ICPRegistry cpRegistry,
			IFeaturesProvider provider, IMessageFilter filter, IFTHWebServiceFactory serviceFactory,
			IConfigurationModel config, IUserMessage userMessage) {
			this.manager = manager;
			this.cpRegistry = cpRegistry;
			this.provider = provider;
			this.filter = filter;
			this.serviceFactory = serviceFactory;
			this.config = config;
			this.userMessage = userMessage;
		}
		
		#region Process() and common Helpers
		/// <summary>
		/// Maps each failure to false: a missing login returns silently, validation and format
		/// errors show their own message through ShowError, and any other exception goes to
		/// userMessage. lotusAttachments is read only on ServerChangedException, to list the
		/// attachments already created on the server in the interrupted-posting message.
		/// </summary>
		private bool Process(Generator<bool> action, object lotusAttachments) {
			NORSALIOAssert.NotNull(action, "action");
			try {
				return action();
			} catch (UserNotLoggedInException) {
				return false;
			} catch (DistributionValidationException exc) {
				ShowError(exc);
				return false;
			} catch (ServerChangedException changedExc) {
				Converter<IAttachment, NORSALIO.Common.Distribution.IAttachment> toNew = AttachmentToDistributionAttachment;
				IList<NORSALIO.Common.Distribution.IAttachment> remoteAttachments = AttachmentsFromObject(lotusAttachments)
					.ConvertAll<NORSALIO.Common.Distribution.IAttachment>(toNew).FindAll(IsRemoteAttachment);
				
				Show.Error(changedExc.DistributionPostingInterrupted(remoteAttachments));
				return false;
			} catch (FormatException exc) {
				ShowError(exc);
				return false;
			} catch (Exception e) {
				userMessage.ShowError(e);
				return false;
			}
		}

		/// <summary>
		/// Only the Source of each COM attachment wrapper is kept, and the private message is
		/// trimmed when present while null stays null.
		/// </summary>
		private static CreateDistributionInfo GetDistributionInfo(IServerKey server, string[] toRecipients, string[] ccRecipients,
			string[] bccRecipients, string subject, string message, string privateMessage, bool notify,
			string password, string expirationDate, int associatedFolderId,
            List<IAttachment> attachmentsList) {
			RecipientAddresses recipientAddresses = new RecipientAddresses(toRecipients,
				ccRecipients, bccRecipients);
			List<NORSALIO.Common.Distribution.IAttachment> attachments =
                attachmentsList.ConvertAll<NORSALIO.Common.Distribution.IAttachment>(GetSource);
			// The expiration text is parsed as a local date-time and moved to the end of that day,
			// so a bare date expires at its close rather than at its start; unparsable text throws
			// FormatException, which Process reports.
			UniversalDateTime expiration = UniversalDateTime.Local(DateTime.Parse(expirationDate)).ToDayEnd();
			return new CreateDistributionInfo(
				server,
				recipientAddresses,
				subject,
				message,
				expiration,
				notify,
				password,
				privateMessage != null ? privateMessage.Trim() : privateMessage,
				attachments,
				associatedFolderId);
		}
		
		/// <summary>
		/// Fetches the server's features with false as the second argument and lets Validator check
		/// the info against them; a rejected distribution surfaces as an exception for Process to
		/// report.
		/// </summary>
		private void Validate(CreateDistributionInfo info, IServerKey server) {
			ServerFeatures serverFeatures = provider.GetFeatures(server, false);
			Validator.Validate(info, server, serverFeatures);
		}
		#endregion

		#region IDistributionSender
		public bool SendDistribution(string distId, string[] toRecipients, string[] ccRecipients,
			string[] bccRecipients, string subject, string message, bool messageContainedRegularAttachments,
			string privateMessage, bool notify, string password, string expirationDate,
			string serializedServerKey, string associatedFolderId, object lotusAttachments) {
			
			// These argument checks run before Process, so whatever they raise is not caught and
			// turned into false.
			NORSALIOAssert.NotNull(distId, "distId");
			NORSALIOAssert.Argument(!Common.CollectionUtils.Is.NullOrEmpty(distId), "distId");
			
			NORSALIOAssert.NotNull(expirationDate, "expirationNull");
			NORSALIOAssert.Argument(!Common.CollectionUtils.Is.NullOrEmpty(expirationDate), "expirationDate");

			return Process(delegate {
				// The filter may ask the user to confirm; a declined warning stops the send with
				// false before any server work.
				message = filter.FilterMessage(message, messageContainedRegularAttachments);
				if (!filter.FilteringSucceeded) return false;

				IServerKey key = ServerKeys.Deserialize(serializedServerKey);
				IServerKey resolved = cpRegistry.GetActualServer(key);
				// The folder id is resolved before the attachments are built because an invalid id
				// changes the status of local attachments.
				int folderId = GetActualAssociatedFolderId(associatedFolderId, resolved);
				List<IAttachment> attachments = AttachmentsWithCorrectStatusFromObject(lotusAttachments, folderId);
					
				CreateDistributionInfo distInfo = GetDistributionInfo(resolved, toRecipients,
					ccRecipients, bccRecipients, subject, message, privateMessage,
					notify, password, expirationDate, folderId, attachments);
				NewDistributionKey distKey = new NewDistributionKey(resolved, distId);
				manager.CreateDistribution(distKey, distInfo);
				return true;
			}, lotusAttachments);
		}
		
		/// <summary>
		/// Builds the same info with an empty message and folder id -1, skipping message filtering
		/// and folder checks, and only validates it; nothing is handed to the manager.
		/// </summary>
		public bool ValidateDistribution(string[] toRecipients, string[] ccRecipients, string[] bccRecipients,
			string subject, string privateMessage, bool notify, string password, string expirationDate,
			string serializedServerKey, string associatedFolderId, object lotusAttachments) {
			
			NORSALIOAssert.NotNull(expirationDate, "expirationNull");
			NORSALIOAssert.Argument(!Common.CollectionUtils.Is.NullOrEmpty(expirationDate), "expirationDate");
			
			return Process(delegate {
				IServerKey key = ServerKeys.Deserialize(serializedServerKey);
				IServerKey resolved = cpRegistry.GetActualServer(key);
				List<IAttachment> attachments = AttachmentsFromObject(lotusAttachments);
				CreateDistributionInfo distInfo = GetDistributionInfo(resolved, toRecipients,
					ccRecipients, bccRecipients, subject, "", privateMessage,
					notify, password, expirationDate, -1, attachments);
				Validate(distInfo, resolved);
				return true;
			}, lotusAttachments);
		}

		public bool ValidateEmail(string email) {
			return EmailValidator.IsValid(email);
		}
		#endregion
		
		#region Collection Converters
		private static NORSALIO.Common.Distribution.IAttachment GetSource(IAttachment attachment) {
			return attachment.Source;
		}
		#endregion
		
		#region Helpers
		
		/// <summary>
		/// A new validator is created on each read, and subclasses can replace it.
		/// </summary>
		protected virtual IDistributionValidator Validator {
			get { return new LNDistributionValidator(); }
		}

		/// <summary>
		/// Shows only the exception's message text; subclasses can override how it is presented.
		/// </summary>
		protected virtual void ShowError(Exception e) {
			Show.Error(e.Message);
		}
		
		/// <summary>
		/// The COM argument is cast to object[], so any other type throws InvalidCastException,
		/// while null gives an empty list; each element is then down-cast to IAttachment.
		/// </summary>
		private static List<IAttachment> AttachmentsFromObject(object lotusAttachments) {
			object[] attArr = (object[])lotusAttachments;
			if (attArr != null) {
				List<object> attList = new List<object>(attArr);
                return attList.ConvertAll<IAttachment>(Common.CollectionUtils.Cast<object>.DownTo<IAttachment>());
			}
			return new List<IAttachment>();
		}
		
		/// <summary>
		/// Null, empty or non-numeric text such as "abc" gives DistributionCreate.InvalidFolderID,
		/// while "42" gives 42.
		/// </summary>
		private static int ParseAssociatedFolderId(string associatedFolderId) {
			int folderId;
			if (associatedFolderId == null || associatedFolderId == ""
				|| !int.TryParse(associatedFolderId, out folderId)) {
				folderId = DistributionCreate.InvalidFolderID;
			}
			return folderId;
		}
		
		/// <summary>
		/// A parsed id survives only when its folder's parent is the current outbox: the outbox is
		/// the last element of its resolved chain, and the parent is the second-to-last element of
		/// the associated folder's chain. For a chain Root, Outbox, Project the parent is Outbox,
		/// so Project's id is kept if the ids match. Any exception, such as a failing web service
		/// call, falls back to InvalidFolderID instead of failing the send.
		/// </summary>
		protected virtual int GetActualAssociatedFolderId(string associatedFolderId, IServerKey server) {
			try {
				int folderId = ParseAssociatedFolderId(associatedFolderId);
				if (folderId != DistributionCreate.InvalidFolderID) {
					IFTHWebService webService = serviceFactory.CreateWebService(server);
					PathResolver pathResolver = new PathResolver(webService);
					DistributionFolderUtil folderUtil = new DistributionFolderUtil();
					String actualOutboxPath = folderUtil.IdentifyOutbox(config, webService);
					List<NORSALIOFolderData> actualOutboxParentPath = pathResolver.ResolveFolder(actualOutboxPath);
					NORSALIOFolderData actualOutbox = Common.CollectionUtils.Last.Element(actualOutboxParentPath);
					int actualOutboxId = actualOutbox.FolderID;
					
					String associatedFolderPath = webService.GetFolderPath(folderId);
					List<NORSALIOFolderData> associatedFolderParentPath = pathResolver.ResolveFolder(associatedFolderPath);
					int associatedFolderParentId = -1;
					// A chain of one element has no parent, so the parent id stays -1.
					if (associatedFolderParentPath.Count > 1) {
						NORSALIOFolderData associatedFolderParent = associatedFolderParentPath[associatedFolderParentPath.Count - 2];
						associatedFolderParentId = associatedFolderParent.FolderID;
					}
					
					if (actualOutboxId != associatedFolderParentId) {
						folderId = DistributionCreate.InvalidFolderID;
					}
				}
				return folderId;
			} catch(Exception) {
				return DistributionCreate.InvalidFolderID;
			}
		}
		
		/// <summary>
		/// When no valid folder is associated, each local attachment is told through OutboxChanged;
		/// attachments whose Source is not a LocalAttachment are left as they are.
		/// </summary>
		private static List<IAttachment> AttachmentsWithCorrectStatusFromObject(object lotusAttachments,
			int associatedFolderId) {
			List<IAttachment> attachments = AttachmentsFromObject(lotusAttachments);
			if (associatedFolderId == DistributionCreate.InvalidFolderID) {
				foreach(IAttachment attachment in attachments) {
					NORSALIO.Common.Distribution.LocalAttachment la = attachment.Source as NORSALIO.Common.Distribution.LocalAttachment;
					if (la != null) {
						la.OutboxChanged();
					}
				}
			}
			
			return attachments;
		}
		
		private static NORSALIO.Common.Distribution.IAttachment AttachmentToDistributionAttachment(IAttachment attachment) {
			return attachment.Source;
		}

		/// <summary>
		/// These server-created attachments are the ones listed when posting is interrupted by a
		/// server change.
		/// </summary>
		private static bool IsRemoteAttachment(NORSALIO.Common.Distribution.IAttachment attachment) {
			return attachment.IsCreatedOnServer;
		}
		#endregion
	}
}
