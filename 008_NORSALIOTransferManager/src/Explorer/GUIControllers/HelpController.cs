/*
 * Provides the Help and About commands. Init creates an Actions set with two simple actions,
 * switches both on and binds them to the controls registered for HELP and HELP_ABOUT.
 * EnableActions and AcceptShortcut pass their calls to that set, so Init must run before either of
 * them.
 */
using System.Windows.Forms;
using NORSALIO.Browser;
using NORSALIO.Common;
using NORSALIO.WS;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.Utils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers
{
	public class HelpController : IHelpContoller {
		private IAction helpAction;
		private IAction aboutAction;
		private Actions actions;

		private readonly IHelpUtil helpUtil;

		public HelpController(IHelpUtil helpUtil)
		{
			this.helpUtil = helpUtil;
		}

		public void Init(IBrowserControlsRegistry controls) {
			actions = new Actions();

			helpAction = actions.AddSimpleAction(ShowHelp);
			helpAction.Enabled = true;
			helpAction.AddControls(controls.GetControlsForAction(BrowserActions.HELP));

			aboutAction = actions.AddSimpleAction(ShowAbout);
			aboutAction.Enabled = true;
			aboutAction.AddControls(controls.GetControlsForAction(BrowserActions.HELP_ABOUT));
		}

		public void Dispose() {

		}

		public void EnableActions(bool enable) {
			actions.EnableActions(enable);
		}

		public void AcceptShortcut(System.Windows.Forms.KeyEventArgs args) {
			actions.AcceptShortcut(args);
		}

		/// <summary>
		/// The About dialog is shown modally and blocks until the user closes it.
		/// </summary>
		private void ShowAbout() {
			AboutDialog dialog = new AboutDialog();
			dialog.ShowDialog();
		}

		private void ShowHelp() {
			helpUtil.ShowHelpPage(HelpChapters.GENERAL);
		}
	}
}
