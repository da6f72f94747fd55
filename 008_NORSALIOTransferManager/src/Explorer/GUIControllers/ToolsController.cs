/*
 * Provides the Options and Transfer Manager commands. Init builds an Actions set with an Options
 * action wrapped in AlwaysEnabledAction and bound to the OPTIONS controls. It also adds a Transfer
 * Manager action bound to VIEW_TRANSFER_MANAGER with a Ctrl+T shortcut. EnableActions and
 * AcceptShortcut pass their calls to that set, so Init must run first.
 */
using System.Windows.Forms;
using NORSALIO.Browser;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Config.GUI;
using NORSALIO.Common.Exceptions;

namespace NORSALIO.TransferManager.Explorer.GUIControllers
{
	public class ToolsController : IToolsController {
		private IApplicationController appController;
		private IOptionsDialogFactory optionsFactory;

		private Actions actions;


		public ToolsController(IApplicationController appController, IOptionsDialogFactory optionsFactory)
		{
			this.appController = appController;
			this.optionsFactory = optionsFactory;
		}

		public void EnableActions(bool enable) {
			actions.EnableActions(enable);
		}

		public void AcceptShortcut(System.Windows.Forms.KeyEventArgs args) {
			actions.AcceptShortcut(args);
		}

		/// <summary>
		/// Opens the transfer manager on its download tab, with startup flags asking for it to be
		/// shown and restored from the tray.
		/// </summary>
		private void ShowTransferManager() {
			TmStartupParams startupParams = new TmStartupParams();
			startupParams.TmRequested = true;
			startupParams.ForceRestoreFromTray = true;
			appController.DisplayTransferManagerForm(TransferManagerFormTab.DOWNLOAD_TAB, startupParams);
		}

		private void ShowOptions() {
			IOptionsDialogController optionsDialog = optionsFactory.CreateOptionsDialog(false);
			optionsDialog.Show(OptionsTab.GENERAL_TAB);
		}

		public void Init(IBrowserControlsRegistry controls) {
			actions = new Actions();
			actions.AddAction(new AlwaysEnabledAction(new SimpleAction(ShowOptions))).AddControls(controls.GetControlsForAction(BrowserActions.OPTIONS));
			SimpleAction transferManager = actions.AddSimpleAction(ShowTransferManager);
			// The shortcut only fires when a key event reaches AcceptShortcut.
			transferManager.AddShortcut(new KeyStroke("Ctrl+T"));
			transferManager.AddControls(controls.GetControlsForAction(BrowserActions.VIEW_TRANSFER_MANAGER));
		}

		public void Dispose() {

		}
	}
}
