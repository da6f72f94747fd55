/*
 * Windows Forms dialog behind IErrorReportDialog. A presenter fills in the alert, report text,
 * title and button states through write-only properties, then calls Display. The Copy Report, Open
 * E-mail and Send Report buttons pass their clicks on as the CopyReportText, OpenEmailClient and
 * SendReport events. The copy and e-mail buttons sit in an instruction panel that stays hidden
 * until ReportInstructionVisible is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using NORSALIO.Common.Utils;

namespace NORSALIO.ComFacade.BugReport {
	/// <summary>
	/// Shows an error with its report text. Send Report switches the dialog to the instructions,
	/// where the report can be copied and the e-mail client opened.
	/// </summary>
	public class ErrorReportDialog : Form, IErrorReportDialog {
		private Label alertLabel;
		private TextBox reportTextBox;
		private Panel instructionPanel;
		private Button copyButton;
		private Button emailButton;
		private Button sendReportButton;
		private Button closeButton;

		public ErrorReportDialog() {
			InitializeComponent();
		}

		private void InitializeComponent() {
			alertLabel = new Label();
			reportTextBox = new TextBox();
			instructionPanel = new Panel();
			copyButton = new Button();
			emailButton = new Button();
			sendReportButton = new Button();
			closeButton = new Button();
			SuspendLayout();

			alertLabel.Location = new Point(12, 12);
			alertLabel.Size = new Size(456, 48);
			alertLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			reportTextBox.Location = new Point(12, 66);
			reportTextBox.Size = new Size(456, 180);
			reportTextBox.Multiline = true;
			reportTextBox.ReadOnly = true;
			reportTextBox.ScrollBars = ScrollBars.Both;
			reportTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			copyButton.Text = "&Copy Report";
			copyButton.Location = new Point(0, 0);
			copyButton.Size = new Size(110, 23);
			copyButton.Click += delegate { Fire(CopyReportText); };
			emailButton.Text = "&Open E-mail";
			emailButton.Location = new Point(116, 0);
			emailButton.Size = new Size(110, 23);
			emailButton.Click += delegate { Fire(OpenEmailClient); };
			instructionPanel.Controls.Add(copyButton);
			instructionPanel.Controls.Add(emailButton);
			instructionPanel.Location = new Point(12, 256);
			instructionPanel.Size = new Size(240, 23);
			instructionPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			instructionPanel.Visible = false;

			sendReportButton.Text = "&Send Report";
			sendReportButton.Location = new Point(282, 256);
			sendReportButton.Size = new Size(90, 23);
			sendReportButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			sendReportButton.Click += delegate { Fire(SendReport); };

			closeButton.Text = "&Close";
			closeButton.Location = new Point(378, 256);
			closeButton.Size = new Size(90, 23);
			closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			closeButton.DialogResult = DialogResult.Cancel;

			ClientSize = new Size(480, 291);
			Controls.Add(alertLabel);
			Controls.Add(reportTextBox);
			Controls.Add(instructionPanel);
			Controls.Add(sendReportButton);
			Controls.Add(closeButton);
			CancelButton = closeButton;
			FormBorderStyle = FormBorderStyle.Sizable;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
		}

		/// <summary>
		/// Raises the event only when a handler is attached, so a click with no subscriber does
		/// nothing.
		/// </summary>
		private static void Fire(NoArgsAction action) {
			if (action != null) action();
		}

		#region IErrorReportDialog
		public string AlertText {
			set { alertLabel.Text = value; }
		}

		public string ReportText {
			set { reportTextBox.Text = value; }
		}

		public string Title {
			set { Text = value; }
		}

		public bool SendReportButtonVisible {
			set { sendReportButton.Visible = value; }
		}

		public string CloseButtonCaption {
			set { closeButton.Text = value; }
		}

		public bool ReportInstructionVisible {
			set { instructionPanel.Visible = value; }
		}

		public event NoArgsAction OpenEmailClient;
		public event NoArgsAction SendReport;
		public event NoArgsAction CopyReportText;

		/// <summary>
		/// Blocks until the dialog closes; the Close button and Escape both end it with
		/// DialogResult.Cancel.
		/// </summary>
		public void Display() {
			ShowDialog();
		}
		#endregion
	}
}
