/*
 * Builds a fixed-size options window with a tab control filled through AddOptionsTab and OK,
 * Cancel and Apply buttons anchored bottom right. OK and Apply only raise the Ok and Apply events.
 * What gets saved, and whether the window closes, is left to the handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common.Utils;

namespace NORSALIO.Config.GUI {
	/// <summary>
	/// The options window: one tab per options page, with OK, Cancel and Apply.
	/// </summary>
	public class OptionsDialog : Form {
		private TabControl tabs;
		private Button okButton;
		private Button cancelButton;
		private Button applyButton;

		public event NoArgsAction Ok;
		public event NoArgsAction Apply;

		public OptionsDialog() {
			tabs = new TabControl();
			okButton = new Button();
			cancelButton = new Button();
			applyButton = new Button();
			// Layout is suspended while the children are set up, then resumed without an immediate
			// relayout.
			SuspendLayout();

			tabs.Location = new Point(8, 8);
			tabs.Size = new Size(464, 376);
			tabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			okButton.Text = "OK";
			okButton.Location = new Point(236, 392);
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			// Enter also clicks OK through AcceptButton. No DialogResult is set here, so the
			// dialog stays open unless a handler closes it.
			okButton.Click += delegate { if (Ok != null) Ok(); };

			cancelButton.Text = "Cancel";
			cancelButton.Location = new Point(316, 392);
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			// Cancel closes a modal dialog through its DialogResult alone and raises no event.
			// Escape does the same through CancelButton.
			cancelButton.DialogResult = DialogResult.Cancel;

			applyButton.Text = "Apply";
			applyButton.Location = new Point(396, 392);
			applyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			applyButton.Click += delegate { if (Apply != null) Apply(); };

			ClientSize = new Size(480, 424);
			Controls.Add(tabs);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			Controls.Add(applyButton);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Options";
			ResumeLayout(false);
		}

		public bool ApplyEnabled {
			get { return applyButton.Enabled; }
			set { applyButton.Enabled = value; }
		}

		public void AddOptionsTab(TabPage page) {
			tabs.TabPages.Add(page);
		}

		public void SelectTabPage(TabPage page) {
			tabs.SelectedTab = page;
		}
	}
}
