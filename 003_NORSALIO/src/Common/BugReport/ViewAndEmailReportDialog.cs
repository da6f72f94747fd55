/*
 * Shows an error dialog with alert text, a caption and the system error icon, and closes with OK
 * from the send button or Cancel from the other button. The constructor keeps the text and title
 * and builds the controls. On Load the caption and message are applied, and the form height is
 * changed to fit the measured text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.ExtListView;

namespace NORSALIO.Common.BugReport
{
    public class ViewAndEmailReportDialog : Form
    {
		private string alertText;
		private string alertTitle;

		private Button buttonSendReport;
		private Button buttonCancel;
		private RichTextBox textWarningMessage;
		private PictureBox errorImage;
		private IContainer components = null;

		public ViewAndEmailReportDialog(
			string alertText,
			string alertTitle )
		{
			this.alertText = alertText; 
			this.alertTitle = alertTitle;
			InitializeComponent();
			// Runs after InitializeComponent, because that call creates errorImage.
			Icon icon = IconExtractorUtil.MakeTransparent(NORSALIO.Platform.Win32.GetStandardErrorIcon());
			Bitmap bitmap = Bitmap.FromHicon( icon.Handle );
			errorImage.Image = bitmap;
		}

		private void OnCancelClick( object sender, EventArgs e )
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void OnSendClick( object sender, EventArgs e )
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void OnDialogLoad( object sender, EventArgs e )
		{
			this.Text = alertTitle;
			ShowErrorMessage();
		}

		private void ShowErrorMessage()
		{
			textWarningMessage.Text = alertText;

			using(Graphics g = Graphics.FromHwnd(textWarningMessage.Handle))
			{
				TextSizeCalculator sizeCalculator = new TextSizeCalculator(g,textWarningMessage.Font);

				int lineHeight = (int) sizeCalculator.CalcTextSize("W").Height;
				SizeF size = sizeCalculator.CalcTextSize(alertText, textWarningMessage.Width);
				// Example: a measured height of 40 gives ceil(40/13.0) = 4 lines; with a 15-pixel
				// "W" the box then needs 60 pixels.
				int lines = (int)Math.Ceiling(size.Height /13.0);

				int warningMessageHeight = lines*lineHeight;
				textWarningMessage.Visible = true;

				// This is negative when the text needs less than the box's current height, so the
				// form can shrink as well as grow.
				int resizeHeight = warningMessageHeight - textWarningMessage.Height;
				this.Height += resizeHeight;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager( typeof( ViewAndEmailReportDialog ) );
			buttonSendReport = new Button();
			buttonCancel = new Button();
			textWarningMessage = new RichTextBox();
			errorImage = new PictureBox();
			((ISupportInitialize) errorImage).BeginInit();
			this.SuspendLayout();
			// 
			// buttonSendReport
			// 
			buttonSendReport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonSendReport.DialogResult = DialogResult.OK;
			buttonSendReport.Location = new Point( 57, 125 );
			buttonSendReport.Name = "buttonSendReport";
			buttonSendReport.Size = new Size( 129, 22 );
			buttonSendReport.TabIndex = 1;
			buttonSendReport.Text = "View and Email Report";
			buttonSendReport.UseVisualStyleBackColor = true;
			buttonSendReport.Click += new EventHandler( OnSendClick );
			// 
			// buttonCancel
			// 
			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonCancel.DialogResult = DialogResult.Abort;
			buttonCancel.Location = new Point( 248, 125 );
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size( 116, 22 );
			buttonCancel.TabIndex = 2;
			buttonCancel.Text = "Do Not Send Report";
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += new EventHandler( OnCancelClick );
			// 
			// textWarningMessage
			// 
			textWarningMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			textWarningMessage.BorderStyle = BorderStyle.None;
			textWarningMessage.Location = new Point( 57, 11 );
			textWarningMessage.Name = "textWarningMessage";
			textWarningMessage.ReadOnly = true;
			textWarningMessage.Size = new Size( 307, 107 );
			textWarningMessage.TabIndex = 4;
			textWarningMessage.Text = resources.GetString( "textWarningMessage.Text" );
			// 
			// errorImage
			// 
			errorImage.Location = new Point( 13, 10 );
			errorImage.Name = "errorImage";
			errorImage.Size = new Size( 39, 57 );
			errorImage.TabIndex = 5;
			errorImage.TabStop = false;
			// 
			// ViewAndEmailReportDialog
			// 
			this.AutoScaleDimensions = new SizeF( 6F, 13F );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size( 380, 152 );
			this.Controls.Add( errorImage );
			this.Controls.Add( textWarningMessage );
			this.Controls.Add( buttonCancel );
			this.Controls.Add( buttonSendReport );
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ViewAndEmailReportDialog";
			this.ShowInTaskbar = false;
			this.Text = "UnExpected Exeption";
			this.Load += new EventHandler( OnDialogLoad );
			((ISupportInitialize) errorImage).EndInit();
			this.ResumeLayout( false );
		}
    }
}
