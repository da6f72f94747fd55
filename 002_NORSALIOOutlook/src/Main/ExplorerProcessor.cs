/*
 * Tracks one Outlook explorer window. It caches which kind of folder is current (the THRU folder,
 * the Outbox or a mail folder) and keeps a summary of the selection. It turns folder switches and
 * selection changes into its own Activate, Close, SelectionChanged and THRUFolderDeselected
 * events. FinalInitialize activates the explorer and then runs InitGUI, which looks up the THRU
 * folder, sets up the GUI, registers the action handlers and runs OnFolderSwitch once, so the
 * flags and the cached selection match the folder already open. COM objects obtained here are
 * wrapped in Com.Object using blocks, so each wrapper is disposed when its step ends.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Platform;
using NORSALIO.Common;
using NORSALIO.Outlook.MyDistrib.Folder;
using NORSALIO.Outlook.Main.PluginActions;
using NORSALIO.Outlook.Main.Config;
using log4net;
using NORSALIO.Common.Utils;
using System.ComponentModel;

namespace NORSALIO.Outlook.Main
{
	using Outlook = Microsoft.Office.Interop.Outlook;

	/// <summary>
	/// Processes events in an Explorer.
	/// </summary>
	public partial class ExplorerProcessor: IExplorerProcessorInit, IExplorerProcessor, IDisposable
	{
		private Outlook.ExplorerEvents_10_Event events;
		/// <summary>
		/// The explorer every folder and selection query here reads; it is null until assigned.
		/// </summary>
		private Outlook._Explorer explorer = null;
		private IExplorerGUI gui;
		private IUserMessage userMessage;
	    private IFoldersTreeController foldersController;
		private IConfigurationManager config;
        private ISynchronizeInvoke invoker;
        private ExplorerActions actions;
        /// <summary>
        /// Looked up in InitGUI; while it or its Folder is null, IsTHRUFolder answers false for
        /// every folder.
        /// </summary>
        private IThruFolder thruFolder;
        /// <summary>
        /// Recomputed by OnFolderSwitch from the current folder; the previous value of
        /// thruFolderSelected lets OnFolderSwitch detect entering or leaving the THRU folder.
        /// </summary>
        private bool thruFolderSelected = false;
        private bool outboxSelected;
        private bool mailFolderSelected;
        /// <summary>
        /// Null means not yet queried, and Selection then fills it; OnSelectionChange and
        /// OnFolderSwitch overwrite it with a fresh query.
        /// </summary>
        private ExplorerSelection currentSelection = null;
        private IOutlookUtils olUtils;

        public ExplorerProcessor(IExplorerGUI gui, IUserMessage userMessage, IFoldersTreeController foldersController, IConfigurationManager config,
            ISynchronizeInvoke invoker, IOutlookUtils olUtils)
		{
			this.gui = gui;
            this.userMessage = userMessage;
            this.foldersController = foldersController;
			this.config = config;
            this.invoker = invoker;
            this.olUtils = olUtils;
        }

        /// <summary>
        /// Must be assigned before InitGUI runs, because InitActions and the THRU folder handlers
        /// dereference actions.
        /// </summary>
        public ExplorerActions Actions
        {
            set
            {
                actions = value;
            }
        }

        private void FinalInitialize()
        {
            try
            {
                // For outlook 2002, we need to activate the explorer, otherwise the application
                // won't be accessible until we do
                explorer.Activate();
                InitGUI();
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // InitGUI catches its own exceptions, so only Activate can raise here; Close is
                // then fired to the listeners.
                log.DebugFormat("An attempt to open new mail while a modal window is opened, error code {0}",
                    e.ErrorCode);
                // Finish this explorer, it is useless
                OnClose();
            }
           
        }

		/// <summary>
		/// Order matters: the THRU folder must be known before OnFolderSwitch compares against it,
		/// and actions must be initialized before the THRU handlers set ShowHelp.Arg. A failure is
		/// logged and swallowed, which can leave the processor partly initialized.
		/// </summary>
		private void InitGUI()
		{
            try
            {
                thruFolder = foldersController.GetTHRUFolder();
                gui.Init((Outlook.Explorer)explorer);
                InitActions();
                OnFolderSwitch();
            }
            catch (Exception e)
            {
                log.Error("InitGUI failed", e);
            }
		}

        private void InitActions()
        {
            // Passes this processor to the actions before their handlers are registered with the
            // GUI, one per PluginAction.
            actions.Init(this);
            gui.RegisterAction(NORSALIO.Outlook.Main.PluginActions.PluginAction.NEW_THRU_MESSAGE, actions.NewMessage);
            gui.RegisterAction(NORSALIO.Outlook.Main.PluginActions.PluginAction.REPLY_THRU, actions.ReplyTHRU);
            gui.RegisterAction(NORSALIO.Outlook.Main.PluginActions.PluginAction.REPLY_ALL_THRU, actions.ReplyAllTHRU);
            gui.RegisterAction(NORSALIO.Outlook.Main.PluginActions.PluginAction.FORWARD_THRU, actions.ForwardTHRU);
            gui.RegisterAction(NORSALIO.Outlook.Main.PluginActions.PluginAction.SHOW_EXPLORER, actions.ShowExplorer);
            gui.RegisterAction(NORSALIO.Outlook.Main.PluginActions.PluginAction.SHOW_TRANSFERS, actions.ShowTransfers);
            gui.RegisterAction(NORSALIO.Outlook.Main.PluginActions.PluginAction.THRU_HELP, actions.ShowHelp);
            gui.RegisterAction(NORSALIO.Outlook.Main.PluginActions.PluginAction.STANDARD_FORWARD, actions.StandardForward);
        }

        /// <summary>
        /// Re-queries the explorer and replaces the cache, so the returned value and Selection
        /// agree until the next refresh.
        /// </summary>
        private ExplorerSelection InvalidateCachedSelection()
        {
            currentSelection = GetSelection();
            return currentSelection;
        }

        /// <summary>
        /// It is preferable to use cached selection data as much as possible,
        /// because querying this one is expensive.
        /// </summary>
        public ExplorerSelection Selection
        {
            get
            {
                if (currentSelection == null)
                {
                    return InvalidateCachedSelection();
                }
                return currentSelection;
            }
        }

        /// <summary>
        /// Summarizes the selection from its count and its first item only. For example, three
        /// selected items whose first is a THRU mail give (3, true, that item's mail flag). While
        /// the Outbox is current it returns (0, false, false) without touching the explorer. On an
        /// error it returns whatever was gathered before the failure.
        /// </summary>
        private ExplorerSelection GetSelection()
        {
            if (OutboxSelected) return new ExplorerSelection(0, false, false);

            int count = 0;
            Boolean thruItemSelected = false;
            bool mailItemSelected = false;
            try
            {
                // process selection here when applicable
                Outlook.Selection sel = explorer.Selection;
                using (Com.Object<Outlook.Selection>(sel))
                {
                    count = sel.Count;
                    if (count > 0)
                    {
                        // Outlook collections are 1-based, so index 1 is the first selected item.
                        object item = sel[1];
                        using (Com.Object<object>(item))
                        {
                            // Items that are not mail items leave both flags false.
                            Outlook._MailItem mailItem = item as Outlook._MailItem;
                            if (mailItem != null)
                            {
                                thruItemSelected = ItemIs.NewThru(mailItem);
                                mailItemSelected = ItemIs.Mail(mailItem);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Debug("Error getting explorer selection", e);
            }

            return new ExplorerSelection(count, thruItemSelected, mailItemSelected);            
        }

        /// <summary>
        /// Get the selected item, or null if none available.
        /// Caller must dispose.
        /// </summary>
        public Outlook._MailItem SelectedItem
        {
            // Not cached, unlike Selection. It returns an item only when exactly one item is
            // selected and that item is a mail item; zero items, several items or a non-mail item
            // give null. The selection wrapper is disposed here, but the returned item is not.
            get
            {
                if (OutboxSelected) return null;

                Outlook._MailItem item = null;
                Outlook.Selection sel;
                try
                {
                    sel = explorer.Selection;
                }
                catch(System.Runtime.InteropServices.COMException)
                {
                    return null;
                }

                using (Com.Object<Outlook.Selection>(sel))
                {  
                    if(sel != null && sel.Count == 1)
                    {
                        object selectedObject = sel[1];
                        item = selectedObject as Outlook._MailItem;
                        if(item == null)
                        {
                            // A non-mail item is not handed to the caller, so it is disposed here.
                            Com.Object<object>(selectedObject).Dispose();
                        }
                    }
                }
                return item;
            }
        }

        public bool MailFolderSelected
        {
            get { return mailFolderSelected; }
        }

        public bool OutboxSelected
        {
            get { return outboxSelected; }
        }

        public bool THRUFolderSelected
        {
            get { return thruFolderSelected; }
        }

        public void RegisterFolderActions(FolderActions folderActions)
        {
            // Adds the folder-level handlers to the same GUI action registry used by InitActions.
            gui.RegisterAction(PluginAction.EXPIRE_NOW, folderActions.ExpireNow);
            gui.RegisterAction(PluginAction.REFRESH_FOLDER, folderActions.Refresh);
            gui.RegisterAction(PluginAction.SWITCH_PREVIEW_PANE, folderActions.SwitchPreviewPane);
        }
        

        #region IExplorerProcessor Members

        public event Action<IExplorerProcessor> Activate;
        public event Action<IExplorerProcessor> Deactivate;
        public event Action<IExplorerProcessor> Close;
        /// <summary>
        /// Raised with the refreshed selection summary by OnSelectionChange and at the end of every
        /// OnFolderSwitch.
        /// </summary>
        public event BinaryAction<IExplorerProcessor, ExplorerSelection> SelectionChanged;
        public event Action<IExplorerProcessor> THRUFolderDeselected;

        #endregion

        private void OnActivate()
        {
            NORSALIO.Common.CollectionUtils.Fire.Event(Activate, this);
        }

        private void OnDeactivate()
        {
            NORSALIO.Common.CollectionUtils.Fire.Event(Deactivate, this);
        }

        private void OnClose()
        {
            NORSALIO.Common.CollectionUtils.Fire.Event(Close, this);
        }

        protected void OnSelectionChange()
        {
            // The cache is refreshed before firing, so handlers that read Selection see the same
            // summary they are passed.
            NORSALIO.Common.CollectionUtils.Fire.Event(SelectionChanged, this, InvalidateCachedSelection());
        }

        private void OnFolderSwitch()
        {
            try
            {
                // Captured before the flags are recomputed. Comparing the old and new values gives
                // the transition, and staying in or out of the THRU folder fires neither THRU
                // handler.
                bool wasTHRU = thruFolderSelected;
                Outlook.MAPIFolder currentFolder = explorer.CurrentFolder;
                using (Com.Object<Outlook.MAPIFolder>(currentFolder))
                {
                    thruFolderSelected = IsTHRUFolder(currentFolder);
                    outboxSelected = IsOutbox(currentFolder);
                    mailFolderSelected = IsMailFolder(currentFolder);
                }
                if (thruFolderSelected && !wasTHRU)
                {   // Just changed to THRU Folder
                    OnTHRUFolderSelected();
                }
                else if (!thruFolderSelected && wasTHRU)
                {   // Just changed from THRU Folder
                    OnTHRUFolderDeselected();
                    NORSALIO.Common.CollectionUtils.Fire.Event(THRUFolderDeselected, this);
                }
            } catch(Exception e)
            {
                // Errors are logged and shown to the user instead of propagating to Outlook.
                log.Error("Error in switch Folder", e);
                userMessage.ShowError(e);
            }
            finally
            {
                // Runs even after a failure, so listeners still receive a current summary; with
                // the Outbox current it reports a count of zero.
                NORSALIO.Common.CollectionUtils.Fire.Event(SelectionChanged, this, InvalidateCachedSelection());
            }
        }

        /// <summary>
        /// Prepares the target folder's web view. A target that is not a MAPIFolder is ignored, and
        /// errors are shown rather than raised. Cancel is never written, so the switch always
        /// proceeds.
        /// </summary>
        private void OnBeforeFolderSwitch(object newFolder, ref bool Cancel)
        {
            try
            {
                if (newFolder is Outlook.MAPIFolder)	// Can it be anything else?
                {
                    using (Com.Object<object>(newFolder))
                    {
                        RestoreTHRUFolderView(newFolder as Outlook.MAPIFolder);
                    }
                }
            }
                catch(Exception e)
            {
                userMessage.ShowError(e);
            }
        }

        /// <summary>
        /// For the THRU folder, a web view that is off is turned on with the configured page URL
        /// after doubled backslashes are collapsed and the text is upper-cased, so a\\b becomes
        /// A\B.
        /// </summary>
        public void RestoreTHRUFolderView(Outlook.MAPIFolder folder)
        {
            if (IsTHRUFolder(folder))
            {
                if(!folder.WebViewOn)
                {
                    string url = config.MyDistribFolderPageUrl.Replace(@"\\", @"\").ToUpper();
                    folder.WebViewURL = url;
                    folder.WebViewOn = true;
                    // Only on Outlook 2007, it then schedules a switch to Drafts followed by a
                    // switch back to this folder.
                    olUtils.IfVersionIs(OLVersion.OL2007, () => SelectDraftsAndThenSentTHRU(folder));
                }
            }
            else
            {
                // Only a web view whose URL equals the configured page URL exactly is switched
                // off, so other folders' own pages are kept.
                if(folder.WebViewOn && folder.WebViewURL == config.MyDistribFolderPageUrl)
                {
                    folder.WebViewOn = false;
                    folder.WebViewURL = "";
                }
            }
        }

        /// <summary>
        /// Two one-shot timers make the CurrentFolder changes happen one after the other: first to
        /// Drafts, then to the folder found again by the captured entry ID. Exceptions in either
        /// step are swallowed, leaving the explorer wherever it stopped.
        /// </summary>
        private void SelectDraftsAndThenSentTHRU(Outlook.MAPIFolder folder)
        {
            // The caller releases the folder when this returns, so it is looked up again by its id.
            string entryID = folder.EntryID;
            // request switch to "Drafts" sub-folder
            OneShotTimer.Schedule(() =>
                {
				try
				{
                	Outlook.MAPIFolder updatedFolder = foldersController.GetDraftsFolder();
                	using (Com.Object<Outlook.MAPIFolder>(updatedFolder))
                    {
                        explorer.CurrentFolder = updatedFolder;
                    }
                    // Scheduled only after the Drafts switch succeeds; if getting Drafts throws,
                    // this step never runs.
                    OneShotTimer.Schedule(() =>
                    {
                        try
                        {
                            // request switch to "Sent" sub-folder
                            Outlook.Application application = explorer.Application;
                            using (Com.Object<Outlook.Application>(application))
                            {
                                Outlook.NameSpace session = application.Session;
                                using (Com.Object<Outlook.NameSpace>(session))
                                {
                                    Outlook.MAPIFolder sentFolder = session.GetFolderFromID(entryID, Type.Missing);
                                    using (Com.Object<Outlook.MAPIFolder>(sentFolder))
                                    {
                                        explorer.CurrentFolder = sentFolder;
                                    }
                                }
                            }
                        }
                        catch (Exception) { }
                    });
                }
				catch(Exception) { }
			});
        }

        private void OnChangeTHRUFolder(Dictionary<string, string> first, Outlook.MAPIFolder second)
        {
            // Recomputes only the THRU flag, without firing the THRU handlers or events.
            thruFolderSelected = IsTHRUFolder(explorer.CurrentFolder);
        }

        /// <summary>
        /// Folders are compared by EntryID; a COM error while reading either ID counts as not the
        /// THRU folder.
        /// </summary>
        private bool IsTHRUFolder(Outlook.MAPIFolder folder)
        {
            try
            {
                if (folder == null || thruFolder == null || thruFolder.Folder == null)
                    return false;
                return folder.EntryID == thruFolder.Folder.EntryID;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                return false;
            }
        }

        private bool IsOutbox(Outlook.MAPIFolder folder)
        {
            if (folder == null)  return false;
            // The Outbox is looked up again on each call; a null folder or a null Outbox gives
            // false.
            Outlook.MAPIFolder outboxFolder = foldersController.GetOutboxFolder();
            using (Com.Object<Outlook.MAPIFolder>(outboxFolder))
            {
                if (outboxFolder == null) return false;
                return outboxFolder.EntryID == folder.EntryID;
            }
        }

        private static bool IsMailFolder(Outlook.MAPIFolder folder)
        {
            // For example, a calendar folder has appointments as its default item type and gives
            // false.
            return folder != null && folder.DefaultItemType == Outlook.OlItemType.olMailItem;
        }

        private void OnTHRUFolderSelected()
        {
            // The help action opens the Sent THRU chapter while the THRU folder is shown and the
            // general chapter otherwise.
            gui.ThruFolderSelected = true;
            actions.ShowHelp.Arg = HelpChapters.SENTTHRU;
        }

        private void OnTHRUFolderDeselected()
        {
            // Reverses OnTHRUFolderSelected: the GUI flag is cleared and help goes back to the
            // general chapter.
            gui.ThruFolderSelected = false;
            actions.ShowHelp.Arg = HelpChapters.GENERAL;
        }

        /// <summary>
        /// One logger shared by all instances.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(ExplorerProcessor));
    
    }
}
