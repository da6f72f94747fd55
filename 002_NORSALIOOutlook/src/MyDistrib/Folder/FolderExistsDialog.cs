/*
 * Modal prompt that asks for a replacement folder name when the configured THRU folder cannot be
 * used. The factory builds it with the rejected name, which fills the heading label, and with an
 * error line. The caller then sets a name validator and calls ShowDialog. Each key release in the
 * text box runs the validator to enable OK, and clicking OK copies the box text into
 * ProvidedFolderName, which the caller reads after the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using NORSALIO.Platform;

namespace NORSALIO.Outlook.MyDistrib.Folder
{
	public class FolderExistsDialog : System.Windows.Forms.Form, IFolderExistsDialog
	{		
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox FolderName;
		private System.Windows.Forms.Button OkButton;
		private string folderName;
		private System.Windows.Forms.Label message1;
		private System.Windows.Forms.Label message3;
			
		public string InitialFolderName
		{
			set
			{
				// Only fills the heading message with the rejected name; the text box stays empty.
				folderName = value;	
				DisplayErrorCauseMessage();
			}
		}

		public string ProvidedFolderName
		{
			get
			{
				return folderName;
			}
			set
			{
				folderName = value;
				DisplayErrorCauseMessage();
			}
		}	
					
		/// <summary>
		/// Default rule: a name is accepted when it has at least one non-blank character, so a name
		/// made only of spaces keeps OK disabled.
		/// </summary>
		private Converter<string, bool> folderNameValidator = delegate(string name) { return name.Trim().Length > 0; };
		public Converter<string, bool> FolderNameValidator
		{
			get
			{
				return folderNameValidator;
			}
			set
			{
				folderNameValidator = value;
			}
		}		

	    	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label errorLabel;

		public FolderExistsDialog()
		{
			InitializeComponent();
			
			// Replaces the designer image with the system exclamation icon.
			Icon icon = Win32.GetStandardExclamationIcon();
			Bitmap bmp = Bitmap.FromHicon(icon.Handle);
			pictureBox1.Image = bmp;
		}
		
		private void DisplayErrorCauseMessage()
		{
			message1.Text = string.Format("\"{0}\" folder cannot be used for managing THRU distributions.", folderName);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderExistsDialog));
			this.message1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.FolderName = new System.Windows.Forms.TextBox();
			this.OkButton = new System.Windows.Forms.Button();
			this.message3 = new System.Windows.Forms.Label();
			this.errorLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// message1
			// 
			this.message1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.message1.AutoEllipsis = true;
			this.message1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.message1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.message1.Location = new System.Drawing.Point(50, 8);
			this.message1.Name = "message1";
			this.message1.Size = new System.Drawing.Size(415, 19);
			this.message1.TabIndex = 0;
			this.message1.Text = "THRU Outlook";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 40);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// FolderName
			// 
			this.FolderName.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.FolderName.Location = new System.Drawing.Point(53, 93);
			this.FolderName.Name = "FolderName";
			this.FolderName.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.FolderName.Size = new System.Drawing.Size(408, 20);
			this.FolderName.TabIndex = 2;
			this.FolderName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FolderName_KeyUp);
			// 
			// OkButton
			// 
			this.OkButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkButton.Enabled = false;
			this.OkButton.Location = new System.Drawing.Point(386, 119);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.TabIndex = 3;
			this.OkButton.Text = "OK";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// message3
			// 
			this.message3.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.message3.Location = new System.Drawing.Point(50, 74);
			this.message3.Name = "message3";
			this.message3.Size = new System.Drawing.Size(368, 16);
			this.message3.TabIndex = 5;
			this.message3.Text = "&Please enter a new name for the folder to manage THRU distributions:";
			// 
			// errorLabel
			// 
			this.errorLabel.AutoSize = true;
			this.errorLabel.Location = new System.Drawing.Point(50, 49);
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new System.Drawing.Size(35, 13);
			this.errorLabel.TabIndex = 6;
			this.errorLabel.Text = "label1";
			this.errorLabel.Visible = false;
			// 
			// FolderExistsDialog
			// 
			this.AcceptButton = this.OkButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(470, 154);
			this.ControlBox = false;
			this.Controls.Add(this.errorLabel);
			this.Controls.Add(this.message3);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.FolderName);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.message1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FolderExistsDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Required Outlook Folder is Invalid";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// Setting the property also rewrites the heading message with the typed name.
			ProvidedFolderName = FolderName.Text;
		}		

		private void FolderName_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// OK starts disabled and is re-evaluated only when a key is released in the text box.
			OkButton.Enabled = folderNameValidator(FolderName.Text);	
		}

		#region IFolderExistsDialog Members

		DialogResult IFolderExistsDialog.ShowDialog()
		{
			return this.ShowDialog();
		}

		public string ErrorMsg
		{
			set
			{
				// Null hides the error line; any other value, including an empty string, shows it.
				if (value == null)
				{
					errorLabel.Visible = false;
				}
				else
				{
					errorLabel.Text = value;
					errorLabel.Visible = true;
				}
			}
		}

		#endregion
	}

	public class FolderExistsDialogFactory : IFolderExistDialogFactory
	{
		#region IFolderExistDialogFactory Members

		public IFolderExistsDialog CreateDialog(string initialFolderName, FolderValidityStatus folderStatus)
		{
			// The error line uses the invalid-items message whatever folderStatus is passed.
			return new FolderExistsDialog()
			{
				InitialFolderName = initialFolderName,
				ErrorMsg = string.Format(FoldersTreeController.FOLDER_CONTAINS_INVALID_ITEMS, initialFolderName)
			};			
		}

		#endregion
	}
}
