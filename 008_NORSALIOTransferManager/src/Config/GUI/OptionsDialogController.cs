/*
 * Builds a modal options dialog in code, with one tab per added page and OK, Cancel and Apply
 * buttons. Pages are added with AddOptionsPage before Show is called. Show loads each page from
 * the shared writable model. The OK and Apply buttons both run Apply. Apply is enabled when any
 * page raises OptionsChange, and disabled again after loading or after a successful apply. The
 * form is disposed when it closes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common;

namespace NORSALIO.TransferManager.Config.GUI
{
	/// <summary>
	/// The Transfer Manager's options dialog: one tab per page. OK and Apply validate every page,
	/// then save them all to the model and apply the changes; the first page error is shown and
	/// its tab selected instead.
	/// </summary>
	public class OptionsDialogController : IOptionsDialogControllerInit
	{
		private readonly ITMWritableConfigurationModel model;
		private readonly Dictionary<OptionsTab, IOptionsPage> pages = new Dictionary<OptionsTab, IOptionsPage>();
		private readonly Form dialog = new Form();
		private readonly TabControl tabs = new TabControl();
		private readonly Button applyButton = new Button();

		/// <summary>
		/// centerOnScreen chooses centring on the screen rather than on the owning window.
		/// </summary>
		public OptionsDialogController(ITMWritableConfigurationModel model, bool centerOnScreen)
		{
			this.model = model;
			Button okButton = new Button();
			okButton.Text = "OK";
			// OK closes the dialog only when Apply succeeds, so a validation error leaves it open
			// on the failing tab.
			okButton.Click += delegate { if (Apply()) dialog.Close(); };
			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			applyButton.Text = "&Apply";
			applyButton.Enabled = false;
			applyButton.Click += delegate { Apply(); };
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 36;
			// With right-to-left flow the first control sits at the right edge, so the buttons
			// read OK, Cancel, Apply from left to right.
			buttons.Controls.AddRange(new Control[] { applyButton, cancelButton, okButton });
			tabs.Dock = DockStyle.Fill;
			dialog.Controls.Add(tabs);
			dialog.Controls.Add(buttons);
			dialog.AcceptButton = okButton;
			dialog.CancelButton = cancelButton;
			dialog.Text = "Options";
			dialog.ClientSize = new Size(460, 440);
			dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
			dialog.MaximizeBox = false;
			dialog.MinimizeBox = false;
			dialog.StartPosition = centerOnScreen ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
			dialog.FormClosed += delegate { dialog.Dispose(); };
		}

		/// <summary>
		/// Adding the same tab twice makes Dictionary.Add throw ArgumentException before the page
		/// is added.
		/// </summary>
		public void AddOptionsPage(OptionsTab tab, IOptionsPage page)
		{
			pages.Add(tab, page);
			tabs.TabPages.Add(page.Page);
			page.OptionsChange += delegate { applyButton.Enabled = true; };
		}

		public void Show(OptionsTab tab)
		{
			// Every page loads from the model, not only the selected one. Apply is reset
			// afterwards so that it starts disabled until a page reports a change.
			foreach (IOptionsPage page in pages.Values) page.LoadFromModel(model);
			applyButton.Enabled = false;
			// Throws KeyNotFoundException if no page was added for the requested tab.
			tabs.SelectedTab = pages[tab].Page;
			pages[tab].OnBeforeShow();
			dialog.ShowDialog();
		}

		private bool Apply()
		{
			IOptionsPage failedPage = null;
			string error = null;
			foreach (IOptionsPage page in pages.Values)
			{
				// The callback keeps only the first error reported. The check after each page
				// stops at the first failing page, so later pages are not validated.
				page.ValidateOptions(delegate(IOptionsPage p, string message)
				{
					if (failedPage == null) { failedPage = p; error = message; }
				});
				if (failedPage != null)
				{
					tabs.SelectedTab = failedPage.Page;
					NORSALIO.Common.Show.Error(dialog, error);
					return false;
				}
			}
			// Pages are saved only after every page has passed. ApplyChanges then commits them all
			// in one step.
			foreach (IOptionsPage page in pages.Values) page.SaveToModel(model);
			model.ApplyChanges();
			applyButton.Enabled = false;
			return true;
		}
	}
}
