/*
 * Modal error dialog that shows a message beside an icon, with a link label whose whole text
 * points to a given URL. Clicking the link opens that URL through OpenBrowser, and OK closes the
 * dialog with DialogResult.OK. The constructor is protected, so callers use the static Show, which
 * blocks in ShowDialog until the dialog closes.
 */
using System.Windows.Forms;

namespace NORSALIO.Common.GUI
{
	public class ErrorDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList loginImageList;
		private System.Windows.Forms.Panel subPanel;
		private System.Windows.Forms.Button okBtn;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private AutoSizedText errorTextBox;
		private System.Windows.Forms.LinkLabel errorLinkLabel;
		private System.Windows.Forms.Label errorPictLbl;
		private System.ComponentModel.IContainer components = null;

		protected ErrorDialog(string message, string linkText, string linkUrl, string linkTooltip)
		{
			InitializeComponent();

			errorTextBox.Text = message;
			errorLinkLabel.Text = linkText;
			// Clearing first removes the designer's default link, so the single added link covers
			// exactly linkText. linkText must not be null, because its Length is read.
			errorLinkLabel.Links.Clear();
			errorLinkLabel.Links.Add(0, linkText.Length, linkUrl);
			// This replaces the tooltip that InitializeComponent sets on the link label.
			toolTip.SetToolTip(errorLinkLabel, linkTooltip);
		}

		// This is the only way to create ErrorDialog.
		public static DialogResult Show(string message, string linkText, string linkUrl, string linkTooltip)
		{
			ErrorDialog expirDialog = new ErrorDialog(message, linkText, linkUrl, linkTooltip);
			return expirDialog.ShowDialog();
		}

		private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// LinkData holds the URL stored by the constructor.
			OpenBrowser.AtUrl(e.Link.LinkData.ToString());
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDialog));
			this.loginImageList = new System.Windows.Forms.ImageList(this.components);
			this.subPanel = new System.Windows.Forms.Panel();
			this.okBtn = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.errorLinkLabel = new System.Windows.Forms.LinkLabel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.errorPictLbl = new System.Windows.Forms.Label();
			this.errorTextBox = new AutoSizedText(this.components);
			this.subPanel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// loginImageList
			// 
			this.loginImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("loginImageList.ImageStream")));
			this.loginImageList.TransparentColor = System.Drawing.Color.Lime;
			this.loginImageList.Images.SetKeyName(0, "");
			this.loginImageList.Images.SetKeyName(1, "");
			// 
			// subPanel
			// 
			this.subPanel.Controls.Add(this.okBtn);
			this.subPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.subPanel.Location = new System.Drawing.Point(0, 76);
			this.subPanel.Margin = new System.Windows.Forms.Padding(0);
			this.subPanel.Name = "subPanel";
			this.subPanel.Size = new System.Drawing.Size(314, 48);
			this.subPanel.TabIndex = 16;
			// 
			// okBtn
			// 
			this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okBtn.Location = new System.Drawing.Point(119, 13);
			this.okBtn.Name = "okBtn";
			this.okBtn.Size = new System.Drawing.Size(77, 23);
			this.okBtn.TabIndex = 7;
			this.okBtn.Text = "OK";
			// 
			// errorLinkLabel
			// 
			this.errorLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.errorLinkLabel.AutoEllipsis = true;
			this.errorLinkLabel.BackColor = System.Drawing.Color.Transparent;
			this.errorLinkLabel.Location = new System.Drawing.Point(3, 26);
			this.errorLinkLabel.Name = "errorLinkLabel";
			this.errorLinkLabel.Size = new System.Drawing.Size(230, 29);
			this.errorLinkLabel.TabIndex = 13;
			this.errorLinkLabel.TabStop = true;
			this.errorLinkLabel.Text = "error link label";
			this.toolTip.SetToolTip(this.errorLinkLabel, Strings.CLICK_HERE_TO_OPEN_PASSWORD_RENEWAL);
			this.errorLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkClicked);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 264F));
			this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.errorPictLbl, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(314, 61);
			this.tableLayoutPanel1.TabIndex = 17;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.Controls.Add(this.errorTextBox);
			this.flowLayoutPanel1.Controls.Add(this.errorLinkLabel);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(53, 3);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(258, 55);
			this.flowLayoutPanel1.TabIndex = 12;
			// 
			// errorPictLbl
			// 
			this.errorPictLbl.ImageIndex = 1;
			this.errorPictLbl.ImageList = this.loginImageList;
			this.errorPictLbl.Location = new System.Drawing.Point(10, 0);
			this.errorPictLbl.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.errorPictLbl.Name = "errorPictLbl";
			this.errorPictLbl.Size = new System.Drawing.Size(40, 49);
			this.errorPictLbl.TabIndex = 11;
			// 
			// errorTextBox
			// 
			this.errorTextBox.Location = new System.Drawing.Point(3, 7);
			this.errorTextBox.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
			this.errorTextBox.Name = "errorTextBox";
			this.errorTextBox.Size = new System.Drawing.Size(230, 19);
			this.errorTextBox.TabIndex = 0;
			this.errorTextBox.Text = "Error message";
			// 
			// ErrorDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(314, 124);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.subPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Error";
			this.subPanel.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
