/*
 * Controls the Sent Thru folder of the explorer. As a browser extension it adds the folder to the
 * model when enabled, unless the folder is already there. Init builds the folder's actions and
 * context menu. InitDistributionList wires up the list view and registers both the list view and
 * this controller with the distribution cache. As a cache view, the controller keeps the preview
 * pane on the active distribution when distributions are added, removed or updated, and passes
 * cache errors to the error handler. The list's double click runs the open action created by Init.
 * Dispose unregisters from the cache and disposes every action.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Browser;
using NORSALIO.Browser.Extensions;
using NORSALIO.Browser.Model;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Distribution;
using NORSALIO.TransferManager.Config;
using NORSALIO.TransferManager.Distribution;
using NORSALIO.TransferManager.Distribution.Cache;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
    /// <summary>
    /// The controller of the "Sent Thru" folder: the browser extension that puts the folder in the
    /// model, and the joint of the distribution cache, the list, the preview pane and the folder's
    /// actions. The list shows the cache; the preview pane shows the active distribution and the
    /// errors of the cache. Expire Now and Delete act on the selected distributions once confirmed.
    /// </summary>
    public class SentThruFolderController : ISentThruFolderController, IDistributionsView<ISentDistribution>, IActionsContainer
    {
        private readonly IDistributionCacheController<ISentDistribution> cache;
        private readonly IDistributionsViewController view;
        private readonly IDistributionFolderErrorHandler errorHandler;
        private readonly IAttachmentDetails attachmentDetails;
        private readonly ITMWritableConfigurationModel config;
        /// <summary>
        /// Holds the context menu that InitDistributionList sets on the list view; it is filled
        /// each time it pops up.
        /// </summary>
        private readonly ContextMenuTracker contextMenu = new ContextMenuTracker();
        /// <summary>
        /// Every action made through Add is here, so EnableActions, AcceptShortcut and Dispose
        /// reach all of them.
        /// </summary>
        private readonly List<IAction> actions = new List<IAction>();

        /// <summary>
        /// Null until Init; each cache callback checks it, since the cache may report changes
        /// before it is set.
        /// </summary>
        private IPreviewPaneUpdate previewPane;
        private IModelUpdate model;
        private IAction open;

        public SentThruFolderController(IDistributionCacheController<ISentDistribution> cache,
            IDistributionsViewController view, IDistributionFolderErrorHandler errorHandler,
            IAttachmentDetails attachmentDetails, ITMWritableConfigurationModel config)
        {
            this.cache = cache;
            this.view = view;
            this.errorHandler = errorHandler;
            this.attachmentDetails = attachmentDetails;
            this.config = config;
        }

        #region IDistributionFolderController Members

        public bool PreviewPaneVisible
        {
            // Read from the configuration on each call; SwitchPreviewPane is given the same
            // configuration.
            get { return config.DistPreviewPaneStatus; }
        }

        public IAttachmentDetails ShowDetails
        {
            get { return attachmentDetails; }
        }

        #endregion

        #region ISentThruFolderController Members

        public DistributionFolderActions Init(IPreviewPaneUpdate previewPaneUpdate, Action<bool> displayPreviewPane)
        {
            previewPane = previewPaneUpdate;
            errorHandler.Init(previewPane);

            // Edit and open both run EditActive. Open is the one in the context menu and the one
            // run by a double click on the list.
            IAction edit = Add(new SimpleAction(EditActive));
            open = Add(new SimpleAction(EditActive));
            IAction update = Add(new SimpleAction(RefreshActive));
            IAction refresh = Add(new SimpleAction(cache.Refresh));
            IAction switchPreviewPane = Add(new SwitchPreviewPane(config, displayPreviewPane));
            IAction expireNow = Add(new SimpleAction(ExpireSelected));
            IAction delete = Add(new SimpleAction(DeleteSelected));
            IAction selectAll = Add(new SimpleAction(view.SelectAllDistros));
            IAction invertSelection = Add(new SimpleAction(view.InvertSelection));
            // The Delete key with no Ctrl, Alt or Shift.
            delete.AddShortcut(new NORSALIO.Common.KeyStroke(Keys.Delete, false, false, false));

            contextMenu.InitActions(open, expireNow, refresh, delete);
            contextMenu.OnPopupContextMenu += contextMenu.FillContextMenu;
            return new DistributionFolderActions(edit, open, update, refresh, switchPreviewPane, expireNow, delete,
                selectAll, invertSelection);
        }

        public void InitDistributionList(DistributionsList list)
        {
            list.Controller = view;
            view.ListView.ContextMenu = contextMenu.ContextMenu;
            // Each change of selection shows the new active distribution in the preview pane.
            view.ListView.SelectedIndexChanged += delegate { ShowActive(); };
            view.ListView.DoubleClick += delegate { open.Execute(); };
            // The list first, so the preview pane finds the rows of a change in it.
            cache.RegisterView(view);
            cache.RegisterView(this);
            // Selecting the first row gives the preview pane something to show once the list is
            // filled.
            view.SelectFirstDistro();
        }

        /// <summary>
        /// Closes the editor of the distribution on view; false when it stays open.
        /// </summary>
        public bool CloseEditDistribution()
        {
            // With no preview pane or nothing displayed there is no editor to close, so the result
            // is true.
            ISentDistribution displayed = previewPane == null ? null : previewPane.DisplayedDistribution;
            return displayed == null || displayed.CloseEditor();
        }

        #endregion

        #region IBrowserExtension Members

        public void Init(IBrowserFacade facade, IBrowserControlsRegistry controls)
        {
            model = facade.Model;
        }

        /// <summary>
        /// A login empties the model: the folder goes in once the browser is logged in.
        /// </summary>
        public bool Enabled
        {
            set
            {
                EnableActions(value);
                // Checking with Find first stops a second enabling from adding a second folder.
                if (value && SentThruFolder.Find(model) == null)
                    new SentThruFolder(this).RegisterInModel(model);
            }
        }

        public ICustomModelUpdaterFactory ModelUpdaterFactory
        {
            get { return new DefaultCustomModelUpdaterFactory(); }
        }

        public IActionsContainer Actions
        {
            get { return this; }
        }

        /// <summary>
        /// The folder's controls are in its own panel and context menu, none in the browser's
        /// toolbar: there is nothing to hide or show.
        /// </summary>
        public void HideActionControls()
        {
        }

        public void ShowActionControls()
        {
        }

        #endregion

        #region IActionsContainer Members

        public void EnableActions(bool enable)
        {
            // Turns every action on or off; the context menu and shortcuts follow their actions.
            actions.ForEach(delegate(IAction action) { action.Enabled = enable; });
        }

        public void AcceptShortcut(KeyEventArgs args)
        {
            NORSALIO.Common.KeyStroke shortcut = new NORSALIO.Common.KeyStroke(args.KeyCode, args.Control, args.Alt, args.Shift);
            // The loop does not stop at the first match: every action whose shortcut matches runs,
            // e.g. two actions on Delete would both execute.
            foreach (IAction action in actions)
            {
                if (action.ShortcutMatch(shortcut))
                {
                    action.Execute();
                    args.Handled = true;
                }
            }
        }

        #endregion

        #region IDistributionsView<ISentDistribution> Members

        public void Add(IList<ISentDistribution> distributions)
        {
            // Only an empty pane is refilled, so new distributions do not take the view from the
            // one being shown.
            if (previewPane != null && previewPane.DisplayedDistribution == null)
                ShowActive();
        }

        public void Remove(IList<ISentDistribution> distributions)
        {
            // If the displayed distribution was removed, the pane moves to whatever is now active
            // in the list.
            if (previewPane != null && distributions.Contains(previewPane.DisplayedDistribution))
                ShowActive();
        }

        public void Update(IList<ISentDistribution> distributions)
        {
            // The displayed distribution is shown again to pick up its new data; the others need
            // nothing.
            if (previewPane != null && distributions.Contains(previewPane.DisplayedDistribution))
                previewPane.Show(previewPane.DisplayedDistribution);
        }

        public void Error(DistributionErrorArgs<ISentDistribution> errorArgs)
        {
            errorHandler.HandlerError(errorArgs);
        }

        #endregion

        /// <summary>
        /// Records the action for enabling, shortcuts and disposal, and returns it so Init can keep
        /// a reference.
        /// </summary>
        private IAction Add(IAction action)
        {
            actions.Add(action);
            return action;
        }

        /// <summary>
        /// The preview pane shows the active distribution with its attachments, loaded on first view.
        /// </summary>
        private void ShowActive()
        {
            ISentDistribution active = view.ActiveDistro;
            // The cache learns the selection even when it is null; the pane changes only when
            // LoadFullInfo returns true and otherwise keeps its last content.
            cache.SelectedDistro = active;
            if (active != null && active.LoadFullInfo())
                previewPane.Show(active);
        }

        private void EditActive()
        {
            ISentDistribution active = view.ActiveDistro;
            if (active != null)
                active.Edit();
        }

        private void RefreshActive()
        {
            ISentDistribution active = view.ActiveDistro;
            if (active != null)
                active.Refresh();
        }

        private void ExpireSelected()
        {
            // Runs only on Yes, and then on each selected distribution in turn.
            if (NORSALIO.Common.Show.Confirm(Strings.CONFIRM_EXPIRE) == DialogResult.Yes)
                view.SelectedDistros.ForEach(delegate(ISentDistribution distribution) { distribution.ExpireNow(); });
        }

        private void DeleteSelected()
        {
            if (NORSALIO.Common.Show.Confirm(Strings.CONFIRM_DELETE) == DialogResult.Yes)
                view.SelectedDistros.ForEach(delegate(ISentDistribution distribution) { distribution.Delete(); });
        }

        public void Dispose()
        {
            // Unregisters in the reverse order of InitDistributionList's registration.
            cache.UnregisterView(this);
            cache.UnregisterView(view);
            actions.ForEach(delegate(IAction action) { action.Dispose(); });
        }
    }
}
