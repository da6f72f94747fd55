/*
 * Reacts to the distribution queue's outcome callbacks on the Outlook side. A successful create
 * adds the new distribution to the cache, marks its key finished in the in-update registry and
 * deletes the outbound mail item. A successful update discards local modifications and reloads
 * that cache entry. Failed or deleted distributions are dispatched by visitor:
 * DistributionErrorHandler moves a failed create's mail item back to Drafts and reopens it, or
 * reopens the editor for a failed update, then shows a message through the invoker.
 * DeletedDistributionHandler deletes the mail item or drops the cache entry. Construction
 * registers the listener with DistributionListenerSingleton and Dispose shuts it down.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using _MailItem = Microsoft.Office.Interop.Outlook._MailItem;
using Outlook = Microsoft.Office.Interop.Outlook;
using log4net;
using log4net.Config;

using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Common.Exceptions;

using NORSALIO.Distribution.Queue;
using NORSALIO.Distribution.Processing;

using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using NORSALIO.WS.Features;

using NORSALIO.Outlook.Main.Form;
using NORSALIO.Outlook.MyDistrib.Cache;
using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.Distribution;
using NORSALIO.Outlook.MyDistrib;
using NORSALIO.Platform;

using IAttachment = NORSALIO.Common.Distribution.IAttachment;

namespace NORSALIO.Distribution
{
    public class DistributionListener : IDistributionListener, IDisposable
    {
        private IDistributionCacheUpdate cache;
        private IItemUtils itemUtils;
        private static readonly ILog log = LogManager.GetLogger(typeof (DistributionListener));
        private DistributionErrorHandler errorHandler;
        private DeletedDistributionHandler deletedDistributionHandler;
        private IDistributionsInUpdateRegistry inUpdateRegistry;
        private ILocalModificationsRegistry modificationsRegistry;
        private IUserMessage userMessage;

        public DistributionListener(IDistributionCacheUpdate cache, IItemUtils itemUtils, IDistributionEditor editor, IUserMessage userMessage, ISynchronizeInvoke invoker, IFeaturesStorage featuresStorage, IDistributionsInUpdateRegistry inUpdateRegistry, ILocalModificationsRegistry modificationsRegistry, ISessionRegistry sessionRegistry)
        {
            this.cache = cache;
            this.itemUtils = itemUtils;
            // Registration happens inside the constructor, so the singleton holds this instance
            // until Dispose calls Shutdown.
            DistributionListenerSingleton.Startup(this, invoker);
            errorHandler = new DistributionErrorHandler(itemUtils, editor, userMessage, invoker, featuresStorage, sessionRegistry);
            // The handler gets this listener's DeleteItem as a delegate, so its deletions go
            // through the same itemUtils.
            deletedDistributionHandler = new DeletedDistributionHandler(cache, DeleteItem);
            this.inUpdateRegistry = inUpdateRegistry;
            this.modificationsRegistry = modificationsRegistry;
            this.userMessage = userMessage;
        }

        private void HandleServerChanged()
        {
            Show.Warn("THRU Ticket authentication server has been reconfigured\nto work with another THRU server.\n\nDistribution list will now be re-loaded.\n\nPlease contact your administrator for more information.");
            cache.ReloadDistributionList(true);
        }

        #region DistributionQueueListenerInterface
        public bool DistributionCreated(DistributionCreate create)
        {
            try
            {
                // A ServerChangedException from the cache add or the finish call is absorbed here.
                // A throw from Add skips UpdateFinished, but the mail item is still deleted and
                // true is returned.
                try
                {
                    log.DebugFormat("Distribution created: {0}", create);
                    cache.Add(create.Created);
                    log.Debug("Finshing update");
                    inUpdateRegistry.UpdateFinished(create.Key);
                }
                catch (ServerChangedException)
                {
                    HandleServerChanged();
                }
                log.Debug("Deleting item");
                DeleteItem(create.Info.EntryId);
                log.Debug("Item " + create.Info.EntryId + " deleted");
                return true;
            }
            catch (Exception ex)
            {
                // Any other failure, including one from deleting the item, is shown to the user
                // and reported as false.
                userMessage.ShowError(ex);
                return false;
            }
        }

        public bool DistributionUpdated(DistributionUpdate update)
        {
            try
            {
                log.DebugFormat("Distribution updated: {0}", update);
                // Local modifications are dropped before the cache entry is reloaded. Only
                // ServerChangedException is caught; any other exception leaves this method, and
                // true is returned otherwise.
                modificationsRegistry.DiscardModifications(update.Info);
                cache.Reload(update.Info);
                log.Debug("Finishing update");
                inUpdateRegistry.UpdateFinished(update.Key);
            }
            catch(ServerChangedException)
            {
                HandleServerChanged();
            }
            return true;
        }

        public void DistributionError (IDistribution distribution)
        {
            log.Debug("Distribution error");
            // The handler catches exceptions from its visit and shows them, so the key is marked
            // finished even when the visit fails.
            errorHandler.DistributionError(distribution);
            log.Debug("Finishing update");
            inUpdateRegistry.UpdateFinished(distribution.Key);
        }

        public bool DistributionDeleted(IDistribution distribution)
        {
            // Unlike the error path, nothing here catches exceptions, so a failing visit skips
            // UpdateFinished.
            deletedDistributionHandler.DistributionDeleted(distribution);
            inUpdateRegistry.UpdateFinished(distribution.Key);
            return true;
        }
        #endregion

        private void DeleteItem(string entryId)
        {
            itemUtils.DeleteItem(entryId);
        }

        public void Dispose()
        {
            DistributionListenerSingleton.Shutdown();
        }

        #region DistributionErrorHandler
        /// <summary>
        /// Visitor that restores the user's work after a failed create or update. All of its
        /// messages are routed through the ISynchronizeInvoke given at construction.
        /// </summary>
        private class DistributionErrorHandler : IDistributionVisitor
        {
            private IItemUtils itemUtils;
            private IDistributionEditor editor;
            private IUserMessage userMessage;
            private ISynchronizeInvoke invoker;
            private IFeaturesStorage featuresStorage;
            private ISessionRegistry sessionRegistry;

            public DistributionErrorHandler(IItemUtils itemUtils, IDistributionEditor editor, IUserMessage userMessage, ISynchronizeInvoke invoker, IFeaturesStorage featuresStorage, ISessionRegistry sessionRegistry)
            {
                this.itemUtils = itemUtils;
                this.editor = editor;
                this.userMessage = userMessage;
                this.invoker = invoker;
                this.featuresStorage = featuresStorage;
                this.sessionRegistry = sessionRegistry;
            }

            public void DistributionError(IDistribution distribution)
            {
                try
                {
                    // Accept dispatches to the Visit overload for the distribution's concrete
                    // type. Any exception from it, including one thrown by the editor, is shown
                    // instead of propagating.
                    distribution.Accept(this);
                }
                catch(Exception ex)
                {
                    userMessage.ShowError(ex);
                }
            }

            #region DistributionErrorHandler Members
            public void Visit(DistributionCreate create)
            {
                string entryId = create.Info.EntryId;
                Exception error = create.Error;
                // A server that rejects protected messages gets that feature disabled in its
                // stored features before the draft is restored.
                if (error is ServerError)
                {
                    CheckServerErorr(create.Info.Server, (ServerError)error);
                }

                bool openDraft;
                _MailItem mailItem = itemUtils.FindItemByEntryId(entryId);
                // If the mail item can no longer be found, nothing is restored and no message is
                // shown.
                if (mailItem == null) return;

                try
                {
                    using (Com.Object(mailItem))
                    {
                        // The failed item is moved back to Drafts and its attachments are
                        // restored. It is then marked EDITED and OpenedOnError with its associated
                        // folder, saved, and reopened for the user.
                        _MailItem mailItemInDrafts = itemUtils.MoveToDrafts(mailItem);
                        using (Com.Object(mailItemInDrafts))
                        {
                            openDraft = UpdateItem(mailItemInDrafts, create);
                            itemUtils.SetPropertyValue(mailItemInDrafts, "distributionStatus", NORSALIOItemStatus.EDITED);
                            itemUtils.SetPropertyValue(mailItemInDrafts, "AssociatedFolder", create.AssociatedFolder);
                            itemUtils.SetPropertyValue(mailItemInDrafts, "OpenedOnError", true);
                            mailItemInDrafts.Save();
                            mailItemInDrafts.Display(false);
                        }
                    }
                }
                catch (COMException ex)
                {
                    // A COM failure while restoring replaces the original error, so it falls
                    // through to the generic posting message below. An abort or access-denied COM
                    // error suppresses any message.
                    log.Debug("Error visiting distro create", ex);
                    error = ex;
                    openDraft = !(ExceptionIs.Abort(ex) || ExceptionIs.Security_AccessDenied(ex));
                }

                // openDraft decides whether any message is shown at all. Order matters: a
                // DistributionProcessingException, for example, expires the server's session
                // before its error is shown, and a null error shows nothing.
                if (openDraft)
                {
                    if (error is AttachmentsNotAvailableException)
                    {
                        ShowErrorWarn(error);
                    } else if (error is ServerChangedException)
                    {
                        ServerChangedException changeException = (ServerChangedException) error;
                        HandleServerChanged(changeException, create.Info.Server, create.Info.Attachments);
                    }
                    else if (error is DistributionProcessingException)
                    {
                        ExpireSession(create.Info.Server);
                        ShowError(error);
                    }
                    else if (error is SmtpRecipientNotFoundException)
                    {
                        ShowSmtpError(create.NotEmptySubject);
                    }
                    else if (error is InvalidEmailFormatException)
                    {
                        ShowInvalidEmailFormatError(create.NotEmptySubject);
                    }
                    else if (error != null)
                    {
                        ShowError("Error posting the distribution to the THRU server.", error);
                    }
                }
            }

            /// <summary>
            /// The session for the server is expired before the warning listing the interrupted
            /// attachments is shown.
            /// </summary>
            private void HandleServerChanged(ServerChangedException e, IServerKey server, IList<IAttachment> attachments)
            {
                ExpireSession(server);
                ShowWarn(e.DistributionPostingInterrupted(attachments));
            }

            private void ExpireSession(IServerKey server)
            {
                sessionRegistry.GetSession(server).Expire(null);
            }

            private void ShowSmtpError(string subject)
            {
                const string message = "Error posting the distribution \"{0}\" to the THRU server.\nCannot send distribution notification to one of the specified email addresses.\n\nPlease check that all recipient addresses are valid and exist.";
                ShowError(String.Format(message, subject));
            }

            private void ShowInvalidEmailFormatError(string subject)
            {
                const string message = "Error posting the distribution \"{0}\" to the THRU server.\nOne of the specified email addresses is not valid.\n\nPlease check that all recipient addresses are valid and exist.";
                ShowError(String.Format(message, subject));
            }

            private void ShowAccessDeniedError()
            {
                const string message = "Error saving distribution to Thru. server.\nYou no longer have the permission to modify this distribution.\nProbably this distribution was created under another Thru. account.";
                ShowError(message);
            }

            #endregion

            #region IDistributionVisitor Members
            /// <summary>
            /// Only the protected-message case is acted on. Other server errors leave the features
            /// untouched, and a server with no stored features is skipped.
            /// </summary>
            private void CheckServerErorr(IServerKey server, ServerError error)
            {
                if (error.ProtectedMessageNotSupported)
                {
                    ServerFeatures features = featuresStorage.GetFeaturesForServer(server);
                    if (features != null)
                    {
                        features.DisableFeature(ServerFeature.PROTECTED_MESSAGE);
                    }
                }
            }

            public void Visit(DistributionUpdate update)
            {
                // Access denied ends here with its own message, and the editor is not reopened.
                if (update.Error is ServerError)
                {
                    ServerError error = (ServerError) update.Error;
                    if (error.AccessDenied)
                    {
                        ShowAccessDeniedError();
                        return;
                    }
                }

                // Every other error reopens the distribution in the editor before its message. If
                // EditDistribution throws, no message below is shown; the exception is shown by
                // DistributionError instead.
                editor.EditDistribution(update.Info);
                if (update.Error is ServerChangedException)
                {
                    ServerChangedException changeException = (ServerChangedException) update.Error;
                    HandleServerChanged(changeException, update.Info.Server, update.Info.Attachments.AsList);
                }
                else if(update.Error is SmtpRecipientNotFoundException)
                {
                    ShowSmtpError(update.NotEmptySubject);
                }
                else if (!(update.Error is UserNotLoggedInException))
                {
                    // UserNotLoggedInException reopens the editor silently; any other error not
                    // matched above gets the generic saving message.
                    ShowError("Error saving changes to a distribution.", update.Error);
                }
            }
            #endregion

            /// <summary>
            /// Restores the attachments on the draft and returns whether the caller should go on to
            /// show an error message.
            /// </summary>
            private bool UpdateItem(_MailItem item, DistributionCreate create)
            {
                IList<IAttachment> attachments = create.Info.Attachments;
                
                // Unavailable attachments are removed from create.Info.Attachments itself before
                // the rest are saved. The result is true only when ex.HasAttachmentsLeft is false,
                // so the warning appears only once no attachment remains.
                if (create.Error is AttachmentsNotAvailableException)
                {
                    AttachmentsNotAvailableException ex = (AttachmentsNotAvailableException) create.Error;
                    foreach (NORSALIO.Common.Distribution.IAttachment attachment in ex.Attachments)
                    {
                        attachments.Remove(attachment);
                    }
                    itemUtils.SetPropertyValue(item, "distributionStatus", NORSALIOItemStatus.EDITED);
                    itemUtils.SaveAttachments(item, attachments);
                    return !ex.HasAttachmentsLeft;
                }

                itemUtils.SaveAttachments(item, attachments);
                // A user who is not logged in gets the draft back with no message.
                if (create.Error is UserNotLoggedInException)
                {
                    return false;
                }

                // A protected-message rejection also stays silent, its feature having been
                // disabled in CheckServerErorr; other server errors are shown.
                if (create.Error is ServerError)
                {
                    return !((ServerError) create.Error).ProtectedMessageNotSupported;
                }

                return true;
            }

            private void ShowError(Exception error)
            {
                Call.Using(invoker).Method<Exception>(Show.Error, error);
            }

            private void ShowError(string text)
            {
                Call.Using(invoker).Method<string>(Show.Error, text);
            }

            private void ShowError(string message, Exception error)
            {
                Call.Using(invoker).Method<string, Exception>(Show.Error, message, error);
            }

            private void ShowErrorWarn(Exception error)
            {
                Call.Using(invoker).Method<Exception>(Show.ErrorWarn, error);
            }

            private void ShowWarn(string message)
            {
                // Show.Warn returns a DialogResult, so it is adapted to an action that discards
                // the result before being invoked.
                Call.Using(invoker).Method(Adapt.ToAction<string, DialogResult>(Show.Warn), message);
            }
        }
        #endregion

        #region DeletedDistributionHandler
        /// <summary>
        /// Visitor for distributions removed from the queue: a pending create only has its mail
        /// item deleted, while an update has its entry dropped from the cache.
        /// </summary>
        private class DeletedDistributionHandler : IDistributionVisitor
        {
            private IDistributionCacheUpdate cache;
            private Action<string> DeleteItem;

            public DeletedDistributionHandler(IDistributionCacheUpdate cache, Action<string> deleteItem)
            {
                this.cache = cache;
                this.DeleteItem = deleteItem;
            }

            #region DistributionDeletedHandler Members

            public void DistributionDeleted(IDistribution distribution)
            {
                distribution.Accept(this);
            }

            #endregion

            #region IDistributionVisitor Members

            public void Visit(DistributionCreate create)
            {
                DeleteItem(create.Info.EntryId);
            }

            public void Visit(DistributionUpdate update)
            {
                cache.Remove(update.Info);
            }

            #endregion
        }
        #endregion
    }
}
