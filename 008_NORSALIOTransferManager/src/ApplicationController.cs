/*
 * Opens either the transfer manager window or the explorer window on request. Each window is
 * created lazily through the service locator and created again after it has been disposed. Opening
 * the transfer manager window restores the saved transfer queues and initialises a controller that
 * wraps the form; closing it saves the queues and disposes that controller. Once both windows are
 * closed, the two object factory contexts held by ExternalDependencies are disposed and the
 * application exits. The locator, persistence manager and upload queue come in through setter-only
 * properties and must be set before any window is shown.
 */
using System;

using System.Windows.Forms;

using Spring.Objects.Factory.Support;
using Spring.Objects.Factory.Xml;

using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Framework;
using NORSALIO.TransferManager.Explorer;
using NORSALIO.TransferManager.Transfers;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Transfers.Common;
using log4net;

namespace NORSALIO.TransferManager
{
	public class ApplicationController : IApplicationController, ITmFormManager, IDisposable
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(ApplicationController));

		private TransferManagerForm transferManagerForm = null;
		private MainForm explorerForm = null;

		private NORSALIO.Framework.IServiceLocator locator;
		public NORSALIO.Framework.IServiceLocator Locator
		{
			set { locator = value; }
		}

		private ITransfersPersistenceManager persistenceManager;
		public ITransfersPersistenceManager PersistenceManager
		{
			set { persistenceManager = value; }
		}

		private IMainTransferQueue uploadQueue;
		public IMainTransferQueue UploadQueue
		{
			set { uploadQueue = value; }
		}

		private ITransferManagerController tmController = null;

		#region IWindowManager Members

		/// <summary>
		/// TmRequested opens the transfer manager window on its automatically chosen tab; otherwise
		/// the explorer window is shown.
		/// </summary>
		public void DisplayTmForm(TmStartupParams args)
		{
            if (args.TmRequested)
			{
				DisplayTransferManagerForm(TransferManagerFormTab.ACTIVE_TAB, args);
			}
			else
			{
				DisplayExplorerForm();
			}
		}

		private ITmWindow GetOrCreateExplorerForm()
		{
			// A closed and disposed form is replaced by a new one from the locator, and the Closed
			// handler is attached only to that new instance, so it is never attached twice.
			if (explorerForm == null || explorerForm.IsDisposed)
			{
				explorerForm = locator.GetObject<MainForm>();

				explorerForm.Closed += new EventHandler(OnClosedMainForm);
			}
			return explorerForm;
		}

		/// <summary>
		/// Returns the controller rather than the form as the window. The controller is rebuilt
		/// together with the form, so tmController is set whenever transferManagerForm is.
		/// </summary>
		private ITmWindow GetOrCreateTransferManagerForm(TmStartupParams args)
		{
			if (transferManagerForm == null || transferManagerForm.IsDisposed)
			{
				transferManagerForm = locator.GetObject<TransferManagerForm>();
				// Queues are restored before the controller is initialised, under a wait cursor on
				// the new form; the persistence manager ends that cursor once both queues have
				// loaded.
				persistenceManager.RestoreTransferQueues(WaitCursor.ForControl(transferManagerForm));

				transferManagerForm.Closed += new EventHandler(OnClosedTMForm);

				tmController = locator.GetObject<ITransferManagerController>();
				tmController.Init(transferManagerForm, args);
			}

			return tmController;
		}

		public void DisplayTransferManagerForm(TransferManagerFormTab startingTab, TmStartupParams args)
		{
            // ACTIVE_TAB is a request, not a real tab: it resolves to the upload tab when the
            // upload queue has active items, otherwise to the download tab.
            if (startingTab == TransferManagerFormTab.ACTIVE_TAB) startingTab = GetTMActiveTab();

			GetOrCreateTransferManagerForm(args);

            // While the controller reports itself minimised to the tray, the window stays hidden
            // unless ForceRestoreFromTray is set. Show receives default parameters, with every
            // flag false.
            if (! tmController.MinimizedToTray || args.ForceRestoreFromTray)
            {
                tmController.Show(new TmStartupParams());
            }

			transferManagerForm.SwitchToTab(startingTab);
		}

		private TransferManagerFormTab GetTMActiveTab()
		{
			return TransferQueueUtils.HasActiveItems(uploadQueue)
				? TransferManagerFormTab.UPLOAD_TAB
				: TransferManagerFormTab.DOWNLOAD_TAB;
		}

		private void DisplayExplorerForm()
		{
			GetOrCreateExplorerForm();
			FormUtils.Show(explorerForm);
		}

		#region Events handling

		private void OnClosedMainForm(object sender, System.EventArgs e)
		{
			log.Debug("Main form closed");
			explorerForm.Closed -= new EventHandler(OnClosedMainForm);
			explorerForm.Dispose();
			explorerForm = null;
			StopApplicationIfNeeded();
		}

		private void StopApplicationIfNeeded()
		{
			// Runs after either window closes. The application exits only when both references
			// have been cleared, and the two factory contexts are disposed and detached first.
			if (explorerForm == null && transferManagerForm == null)
			{
				log.Debug("Stop application");
				ExternalDependencies extDependencies = locator.GetObject<ExternalDependencies>("ExternalDependencies");
                extDependencies.TmCtx.Dispose();
                extDependencies.GlobalCtx.Dispose();
                extDependencies.GlobalCtx = null;
                extDependencies.TmCtx = null;
				Application.Exit();
			}
		}

		private void OnClosedTMForm(object sender, System.EventArgs e)
		{
			log.Debug("Transfermanager form closed");
			transferManagerForm.Closed -= new EventHandler(OnClosedTMForm);
			transferManagerForm = null;
			// The queues are saved on every close of this window, so the next restore reads them
			// as they were at this point.
			persistenceManager.StoreTransferQueues();
			tmController.Dispose();
			tmController = null;
			StopApplicationIfNeeded();
		}

		#endregion

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion

		/// <summary>
		/// Returns the first open form whose title contains the fixed window text, for use as an
		/// owner window, or null when no such form is open.
		/// </summary>
		public static IWin32Window TransferManagerFormHandler
		{
			get
			{
				IWin32Window owner = null;
				foreach (Form f in Application.OpenForms)
				{
					if (f.Text.Contains("THRU Transfers"))
					{
						owner = f;
						break;
					}
				}
				return owner;
			}

		}
	}

    /// <summary>
    /// Holds the global and transfer-manager object factory contexts. At shutdown the controller
    /// fetches this object from the locator by name, disposes both contexts and sets them to null.
    /// </summary>
    public class ExternalDependencies
    {
        private XmlObjectFactory globalCtx;
        public XmlObjectFactory GlobalCtx
        {
            get { return globalCtx; }
            set { globalCtx = value; }
        }

        private XmlObjectFactory tmCtx;
        public XmlObjectFactory TmCtx
        {
            get { return tmCtx; }
            set { tmCtx = value; }
        }
    }
}
