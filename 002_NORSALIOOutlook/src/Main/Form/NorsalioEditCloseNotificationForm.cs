/*
 * Dialog shown after an edit is closed, telling the user that changes were kept locally and must
 * be posted with Save THRU and Close. DontShowAgain carries the checkbox state in and out: Display
 * copies it into the checkbox before the modal ShowDialog, and the CheckedChanged handler copies
 * it back while the dialog is open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO.Outlook.Main.Form
{
	public class NorsalioEditCloseNotificationForm : System.Windows.Forms.Form, INorsalioEditCloseNotificationForm
	{
		/// <summary>
		/// Starts true, matching the checkbox's designer default.
		/// </summary>
		bool dontShowAgain = true;
		public bool DontShowAgain
		{
			get
			{
				return dontShowAgain;
			}
			set
			{
				dontShowAgain = value;
			}
		}

		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBoxDontShow;
		private System.Windows.Forms.PictureBox pictureBoxIcon;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public NorsalioEditCloseNotificationForm()
		{
			InitializeComponent();
			pictureBoxIcon.Image = SystemIcons.Exclamation.ToBitmap();
		}

		private void OnCheckChanges(object sender, System.EventArgs e)
		{
			// Keeps the field in step with the checkbox, so callers can read DontShowAgain after
			// Display returns.
			dontShowAgain = checkBoxDontShow.Checked;
		}

		public void Display()
		{
			// Set before ShowDialog so the box reflects the caller's value; this assignment also
			// fires OnCheckChanges.
			checkBoxDontShow.Checked = dontShowAgain;
			ShowDialog();
		}		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.buttonOk = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxDontShow = new System.Windows.Forms.CheckBox();
			this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(161, 155);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(72, 24);
			this.buttonOk.TabIndex = 0;
			this.buttonOk.Text = "OK";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(76, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(324, 32);
			this.label1.TabIndex = 1;
			this.label1.Text = "Modifications of distribution parameters have been saved on your local computer.";
			// 
			// checkBoxDontShow
			// 
			this.checkBoxDontShow.Checked = true;
			this.checkBoxDontShow.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDontShow.Location = new System.Drawing.Point(76, 120);
			this.checkBoxDontShow.Name = "checkBoxDontShow";
			this.checkBoxDontShow.Size = new System.Drawing.Size(328, 24);
			this.checkBoxDontShow.TabIndex = 4;
			this.checkBoxDontShow.Text = " Do not show this warning next time the form is closed.";
			this.checkBoxDontShow.CheckedChanged += new System.EventHandler(this.OnCheckChanges);
			// 
			// pictureBoxIcon
			// 
			this.pictureBoxIcon.Location = new System.Drawing.Point(24, 16);
			this.pictureBoxIcon.Name = "pictureBoxIcon";
			this.pictureBoxIcon.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxIcon.TabIndex = 3;
			this.pictureBoxIcon.TabStop = false;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(76, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(324, 48);
			this.label3.TabIndex = 2;
			this.label3.Text = "To post the modifications to THRU server, open this distribution and click the \'Sa" +
				"ve THRU and Close\' toolbar button.";
			// 
			// NorsalioEditCloseNotificationForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(402, 191);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.pictureBoxIcon);
			this.Controls.Add(this.checkBoxDontShow);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NorsalioEditCloseNotificationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Warning";
			this.ResumeLayout(false);

		}
		#endregion

	}
}
