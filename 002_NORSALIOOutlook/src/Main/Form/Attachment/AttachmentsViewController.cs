/*
 * Connects an attachment list model with its view and a path dialog. Init creates the remove,
 * restore, select-all and show-full-path actions, binds them to the view and subscribes to model
 * and view events. After each selection or model change, TrackActionsStatus works out again which
 * actions are enabled. Model additions and removals are passed on through ModelUpdated as a pair
 * of lists. Attachments from a server are accepted only when the list holds no remote attachments
 * or the server is unchanged. SaveState and RestoreState, allowed only while ResetEnabled is true,
 * snapshot and restore both the model and the web service's server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.Utils;
using NORSALIO.Distribution;
using NORSALIO.Outlook.MyDistrib;
using NORSALIO.Outlook.MyDistrib.Cache;
using NORSALIO.Platform;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using Action = System.Action;

namespace NORSALIO.Outlook.Main.Form.Attachment
{
    public class AttachmentsViewController: IAttachmentsViewController
    {
        private readonly Attachments model = new Attachments();
        /// <summary>
        /// Web service for the default server key. Its Server property is replaced by
        /// AddAttachments and RestoreState, and it decides which server remote paths are resolved
        /// against.
        /// </summary>
        private readonly IFTHWebService service;
        private readonly IDistributionUtils distUtils;
        private IAttachmentsView view;
        private readonly Actions actions = new Actions();
        /// <summary>
        /// Maps each action type to its action; handed to the view in Init.
        /// </summary>
        protected readonly Dictionary<AttachmentActionType, IAction> actionList = new Dictionary<AttachmentActionType, IAction>();
        private SimpleAction remove;
        private SimpleAction restore;
        private SimpleAction selectAll;
        private ArgAction<IAttachment> showFullPath;
        private IAttachmentPathDialog pathDialog;
        private IDistributionCacheUpdate cache;
        private bool resetEnabled;

        public AttachmentsViewController(IFTHWebServiceFactory serviceFactory, IDistributionUtils distUtils, IDistributionCacheUpdate cache)
        {
            service = serviceFactory.CreateWebService(ServerKeys.Default);
            this.distUtils = distUtils;
            this.cache = cache;
        }

        /// <summary>
        /// Must run before any other member uses view or the actions; Dispose tolerates it never
        /// having run.
        /// </summary>
        public void Init(IAttachmentsView aView, IAttachmentPathDialog aPathDialog)
        {
            showFullPath = new ArgAction<IAttachment>(ShowFullName);
            remove = new SimpleAction(Remove);
            remove.AddShortcut(new KeyStroke("Del"));
            restore = new SimpleAction(RestoreState);
            selectAll = new SimpleAction(SelectAll);
            selectAll.AddShortcut(new KeyStroke("Ctrl+A"));
            actions.AddAction(remove);
            actions.AddAction(restore);
            actions.AddAction(selectAll);
            actions.AddAction(showFullPath);
            
            view = aView;
            actionList.Add(AttachmentActionType.REMOVE, remove);
            actionList.Add(AttachmentActionType.RESTORE_ATTACHMENTS, restore);
            actionList.Add(AttachmentActionType.SELECT_ALL, selectAll);
            actionList.Add(AttachmentActionType.SHOW_FULL_PATH, showFullPath);
            // Needs view, assigned above, because the setter hides the restore action in the view.
            // SaveState and RestoreState throw until a caller sets this to true.
            ResetEnabled = false;
            view.BindActions(actionList);
            
            model.Added += AttachmentsAdded;
            model.Removed += AttachmentsRemoved;
            view.KeyProcessor = KeyPressed;
            view.SelectionChanged += TrackActionsStatus;
            view.Activated += ItemActivated;
            view.DisplayAttachments(model);
            // Computes the initial enabled state from the view's current selection.
            TrackActionsStatus(view.SelectedItems);
            pathDialog = aPathDialog;
        }

        /// <summary>
        /// Reports the change as (current list without the added items, current list). For example,
        /// current [a, b, c] with c added gives ([a, b], [a, b, c]).
        /// </summary>
        private void AttachmentsAdded(List<IAttachment> added)
        {
            List<IAttachment> oldAttachments = model.GetAttachments();
            List<IAttachment> modifiedAtts = new List<IAttachment>(oldAttachments);
            modifiedAtts.RemoveAll(att => added.Contains(att));
            
            CollectionUtils.Fire.Event(ModelUpdated, modifiedAtts, oldAttachments);
        }

        /// <summary>
        /// Removed items are appended after the current ones, so the first list may not keep the
        /// original order. For example, current [a] with b removed gives ([a, b], [a]).
        /// </summary>
        private void AttachmentsRemoved(List<IAttachment> removed)
        {
            List<IAttachment> oldAttachments = model.GetAttachments();
            List<IAttachment> modifiedAtts = new List<IAttachment>(oldAttachments);
            modifiedAtts.AddRange(removed);
            CollectionUtils.Fire.Event(ModelUpdated, modifiedAtts, oldAttachments);
        }

        /// <summary>
        /// Activating an item opens the path dialog only when exactly one item is selected, because
        /// only then is showFullPath enabled.
        /// </summary>
        private void ItemActivated(IAttachment obj)
        {
            if (showFullPath.Enabled)
            {
                showFullPath.Execute();
            }
        }

        private void KeyPressed(KeyEventArgs keys)
        {
            actions.AcceptShortcut(keys);
        }

        private void TrackActionsStatus(List<IAttachment> selectedItems)
        {
            // Arg is set to the first selected item even when several are selected, but in that
            // case the action is disabled.
            showFullPath.Enabled = (selectedItems.Count == 1);
            showFullPath.Arg = (selectedItems.Count > 0)? selectedItems[0] : null;
            remove.Enabled = (selectedItems.Count != 0);
            restore.Enabled = IsRestoreEnabled();
            selectAll.Enabled = (model.GetAttachments().Count > 0);
        }

        private bool IsRestoreEnabled()
        {
            return ResetEnabled && !model.IsInitialState;
        }

        private void ShowFullName(IAttachment attachment)
        {
            pathDialog.Show(attachment, GetAttachmentPath);
        }

        /// <summary>
        /// Returns null when the attachment is neither remote nor local, when the user is not
        /// logged in, or when an error is reported. A server change additionally shows an error and
        /// reloads the distribution cache.
        /// </summary>
        private string GetAttachmentPath(IAttachment att)
        {
            string path = null;
            TypeSwitch.On(att).
                Case<RemoteAttachment>(
                    attachment => // looking at a remote attachment
                    {
                        try
                        {
                            // Resolved against the server last set by AddAttachments or
                            // RestoreState.
                            path = distUtils.GetAttachmentPath(service.Server, attachment);
                        }
                        catch (UserNotLoggedInException)
                        {
                        }
                        catch (ServerChangedException ex)
                        {
                            Show.Error(ex.AttachmentFromAnotherServer(model.GetAttachments()));
                            cache.ReloadDistributionList(true);
                        }
                        catch (Exception ex)
                        {
                            AttachmentError.LoadingPath(ex);
                        }
                    }).
                Case<LocalAttachment>(attachment => // looking at a local attachment
                    {
                        path = attachment.Path;
                    });
            return path;
        }

        private void Remove()
        {
            RemoveAttachments(view.SelectedItems);
        }

        private void SelectAll()
        {
            view.SelectAll();
        }

        public List<IAttachment> GetAttachments()
        {
            return model.GetAttachments();
        }

        /// <summary>
        /// Returns false without changing anything when AcceptAttachmentsFrom refuses. Otherwise it
        /// switches the web service to the new server before adding.
        /// </summary>
        public bool AddAttachments(IServerKey server, List<IAttachment> attachments)
        {
            if (!AcceptAttachmentsFrom(server))
                return false;
            
            service.Server = server;
            model.AddAttachments(attachments);
            TrackActionsStatus(view.SelectedItems);
            return true;
        }
        
        private bool AcceptAttachmentsFrom(IServerKey server)
        {
            // Only a list that already holds remote attachments ties the controller to a server;
            // local-only or empty lists accept any server.
            if (NORSALIO.Browser.Utils.Has.RemoteAttachments(model.GetAttachments()) && ServerChanged(server)) {
                var textToShow = NORSALIO.Browser.Utils.FileFolderMessage.Format("Distribution contains {0} from THRU server at:\n{1}\nNow you are working with THRU server at:\n{2}\n\nProbably somebody has reconfigured THRU Ticket authentication server.\n\nPlease attach files or folders from the new server or\ncontact your administrator for more information.", 
                                                                        model.GetAttachments(),
                                                                        service.Server,
                                                                        server);
                Show.ErrorWarn(textToShow);
                return false; 
            }
            return true;
        }

        /// <summary>
        /// Starts from key equality. Accept may then overwrite the result through the WithSsoKey
        /// callback with the key's own IsServerChanged check, so unequal keys can still count as
        /// the same server.
        /// </summary>
        private bool ServerChanged(IServerKey server)
        {
            bool serverChanged = !service.Server.Equals(server);
            server.Accept(Do.WithSsoKey(serverKey => serverChanged = serverKey.IsServerChanged(service.Server)));
            return serverChanged;
        }
        
        public void RemoveAttachments(List<IAttachment> attachmentToRemove)
        {
            // Action states are refreshed only if the model reports at least one item removed.
            if (model.RemoveAttachments(attachmentToRemove) > 0)
            {
                TrackActionsStatus(view.SelectedItems);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// The null checks cover a controller whose Init never ran.
        /// </summary>
        public void Dispose()
        {
            if (view != null)
            {
                view.SelectionChanged -= TrackActionsStatus;
                view.Activated -= ItemActivated;
                view.Dispose();
            }
            if (pathDialog != null)
            {
                pathDialog.Dispose();
            }
        }

        #endregion
        
        #region IAttachmentViewController Members
        /// <summary>
        /// Server in effect at the last SaveState; RestoreState puts it back on the web service.
        /// </summary>
        private IServerKey prevServer = null;

        public void SaveState()
        {
            if (!ResetEnabled)
                throw new InvalidOperationException("Cannot save state. Reset is not enabled.");
            
            model.SaveState();
            prevServer = service.Server;
        }
        
        /// <summary>
        /// Calls OutboxChanged on each attachment handled by the visitor's first callback; the
        /// second callback does nothing.
        /// </summary>
        public void NotifyOutboxChanged()
        {
            bool attachmentModified = false;
            AttachmentVisitor visitor = new AttachmentVisitor(
                att =>
                {
                    att.OutboxChanged();
                    attachmentModified = true;
                },
                _ =>
                {
                }
            );
            
            foreach (var att in model.GetAttachments())
            {
                att.Accept(visitor);
            }
            
            // Raised with the same list for both arguments, since membership is unchanged while
            // attachment contents may have changed.
            if (attachmentModified)
            {
                CollectionUtils.Fire.Event(ModelUpdated, model.GetAttachments(), model.GetAttachments());
            }
            
            // The view is refreshed even when no attachment was affected.
            view.Refresh();
        }
        
        /// <summary>
        /// The first argument is the list to compare against and the second is the current list, as
        /// built by AttachmentsAdded and AttachmentsRemoved.
        /// </summary>
        public event BinaryAction<List<IAttachment>, List<IAttachment>> ModelUpdated;

        public void RestoreState()
        {
            if (!ResetEnabled) 
                throw new InvalidOperationException("Cannot restore state. Reset is not enabled.");
            
            // The model is restored before TrackActionsStatus, so the action states reflect the
            // restored list.
            model.RestoreState();
            TrackActionsStatus(view.SelectedItems);
            
            service.Server = prevServer;
        }
        
        public bool ResetEnabled
        {
            get
            {
                return resetEnabled;
            }
            set
            {
                resetEnabled = value;
                // Keeps the restore action's visibility in the view in step with the flag; restore
                // is also enabled only while the flag is true.
                view.SetActionVisibility(AttachmentActionType.RESTORE_ATTACHMENTS, value);
            }
        }
        #endregion
    }
}
