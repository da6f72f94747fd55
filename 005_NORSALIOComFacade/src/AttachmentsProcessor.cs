/*
 * Keeps the attachments picked for one item together with the server they are bound to, and
 * registers itself in a processor registry to get an id. The file chooser hands picked attachments
 * to AddAttachmentsListener, and each wrapper returned by GetAttachments routes Remove back to
 * RemoveAttachmentListener. The server starts at the default key, moves to the resolved actual
 * server once a RemoteAttachment is present, and returns to the default when none remain.
 * SaveState snapshots the list and server before a dialog or replacement, so RestoreState can undo
 * that step.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Attachment;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.ComFacade
{
    public class AttachmentsProcessor : IAssignableAttachmentsProcessor, IAttachmentsProcessor
    {
        private readonly ICPRegistry cpRegistry;
        private readonly IFTHWebServiceFactory serviceFactory;
        private readonly IFileChooser fileChooser;
        private readonly IUserMessage messageHelper;
        private IServerKey server;
        private IServerKey previousServer;
        private readonly IAttachmentDetails attachmentDetails;

        private readonly Attachments attachments = new Attachments();
        private readonly string id;

        public AttachmentsProcessor(ICPRegistry cpRegistry, IFTHWebServiceFactory serviceFactory, IFileChooser fileChooser, IUserMessage messageHelper, IAttachmentDetails attachmentDetails, IAttachmentsProcessorRegistry attachmentsProcessorRegistry)
        {
            NORSALIOAssert.NotNull(cpRegistry, "cpRegistry");
            NORSALIOAssert.NotNull(serviceFactory, "serviceFactory");
            NORSALIOAssert.NotNull(fileChooser, "fileChooser");
            NORSALIOAssert.NotNull(messageHelper, "messageHelper");
            NORSALIOAssert.NotNull(attachmentDetails, "attachmentDetails");
            NORSALIOAssert.NotNull(attachmentsProcessorRegistry, "attachmentsProcessorRegistry");
            this.cpRegistry = cpRegistry;
            this.serviceFactory = serviceFactory;
            this.fileChooser = fileChooser;
            this.fileChooser.UseInsertAndKeepOpenAction = false;
            this.messageHelper = messageHelper;
            // The injected details view is wrapped together with the message helper and a handler
            // over this processor's own attachments, and only the wrapper is stored. This must run
            // before the Server assignment below, because the Server setter writes to
            // attachmentDetails.
            this.attachmentDetails = new DisplayAttachmentDetails(attachmentDetails, messageHelper, new RenleRen.NORSALIO.Attachment.ServerChangeHandler(attachments));
            Server = ServerKeys.Default;
            // The id is taken last, when the instance is fully set up and the registry already
            // holds it.
            id = attachmentsProcessorRegistry.Add(this);
        }

        /// <summary>
        /// Every assignment through this setter also updates the details view, so the two servers
        /// stay the same.
        /// </summary>
        private IServerKey Server
        {
            get { return server; }
            set
            {
                server = value;
                attachmentDetails.Server = value;
            }
        }

        public void ShowAttachDialog()
        {
            try
            {
                // The snapshot is taken before the dialog opens, so RestoreState returns to the
                // list and server as they were before it.
                SaveState();
                fileChooser.ShowDialog(Server, AddAttachmentsListener);
            }
            catch (UserNotLoggedInException)
            {
                //do not show it if a user is simply not loggged in with current credentials 
            }
            catch (Exception e)
            {
                messageHelper.ShowError(e);
            }
        }

        public object GetAttachments()
        {
            // Each call builds new wrappers and returns them as an object array.
            return attachments.GetAttachments().ConvertAll<Attachment>(WrapAttachment).ToArray();
        }

        private Attachment WrapAttachment(NORSALIO.Common.Distribution.IAttachment attachment)
        {
            return new Attachment(attachment, RemoveAttachmentListener, attachmentDetails);
        }

        public void RestoreState()
        {
            attachments.RestoreState();
            // Restores through the Server setter, so the details view follows the restored
            // server.
            Server = previousServer;
        }

        /// <summary>
        /// The previous state is saved first. A null list leaves the processor empty, but the
        /// server key is still applied.
        /// </summary>
        public void SetAttachmentsAndServerKey(List<NORSALIO.Common.Distribution.IAttachment> attachmentsList, IServerKey serverKey)
        {
            NORSALIOAssert.NotNull(serverKey, "serverKey");
            SaveState();
            attachments.Clear();
            if (attachmentsList != null)
            {
                attachments.Add(attachmentsList);
            }
            Server = serverKey;
        }

        public string GetSerializedServerKey()
        {
            return ServerKeys.Serialize(Server);
        }

        public ISessionInfoRetriever GetSessionInfoRetriever()
        {
            return new SessionInfoRetriever(serviceFactory, cpRegistry, server);
        }

        public string GetId()
        {
            return id;
        }

        /// <summary>
        /// This uses the IsCreatedOnServer flag, while the listeners below choose the server
        /// binding by the RemoteAttachment type.
        /// </summary>
        private static bool IsRemoteAttachment(NORSALIO.Common.Distribution.IAttachment attachment)
        {
            return attachment.IsCreatedOnServer;
        }

        /// <summary>
        /// Only an SsoServerKey yields a URL; any other key gives an empty string.
        /// </summary>
        private static string GetServerUrlFromSsoServerKey(IServerKey serverKey)
        {
            return serverKey is SsoServerKey
                ? ((SsoServerKey) serverKey).ThruServerUrl
                : "";
        }

        #region Listeners

        /// <summary>
        /// The key from the chooser is first resolved to the actual server. If the processor is
        /// bound to a non-default server, that server differs from the resolved one, and
        /// server-created files are already attached, an error is shown and nothing is added. For
        /// example, a processor bound to server A with one such file gets a pick that resolves to
        /// B: the error is shown and the list stays unchanged. Otherwise the picks are added, and
        /// any RemoteAttachment in the whole list binds the processor and chooser to the resolved
        /// server.
        /// </summary>
        private void AddAttachmentsListener(List<NORSALIO.Common.Distribution.IAttachment> attachmentsToAdd, IServerKey serverKey)
        {
            IServerKey actualServer1 = cpRegistry.GetActualServer(serverKey);
            List<NORSALIO.Common.Distribution.IAttachment> attachedRemoteFiles = attachments.GetAttachments().FindAll(IsRemoteAttachment);
            if (!Server.IsDefault && !Server.Equals(actualServer1)
                && attachedRemoteFiles.Count > 0)
            {
                var serverA = GetServerUrlFromSsoServerKey(Server);
                var serverB = GetServerUrlFromSsoServerKey(actualServer1);
                string error = new ServerChangedException(serverA, serverB)
                    .DistributionPostingInterrupted(attachedRemoteFiles);
                // This error goes through the static Show helper, not the injected message helper.
                Show.Error(error);
            }
            else
            {
                attachments.Add(attachmentsToAdd);
                List<NORSALIO.Common.Distribution.IAttachment> list = attachments.GetAttachments();
                foreach (NORSALIO.Common.Distribution.IAttachment attachment in list)
                {
                    if (attachment is RemoteAttachment)
                    {
                        Server = actualServer1;
                        fileChooser.BindToServer();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// After the removal, an empty list or one without any RemoteAttachment resets the server
        /// to the default and unbinds the chooser.
        /// </summary>
        private void RemoveAttachmentListener(NORSALIO.Common.Distribution.IAttachment attachment)
        {
            attachments.Remove(attachment);
            bool doIt = true;
            List<NORSALIO.Common.Distribution.IAttachment> list = attachments.GetAttachments();
            foreach (NORSALIO.Common.Distribution.IAttachment att in list)
            {
                if (att is RemoteAttachment)
                {
                    doIt = false;
                    break;
                }
            }
            if (doIt)
            {
                Server = ServerKeys.Default;
                fileChooser.UnbindFromServer();
            }
        }

        #endregion

        /// <summary>
        /// Only one snapshot is kept, so each call overwrites the previous one.
        /// </summary>
        private void SaveState()
        {
            previousServer = server;
            attachments.SaveState();
        }
    }
}
