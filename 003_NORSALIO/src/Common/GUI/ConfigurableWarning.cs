/*
 * Modal warning dialog with an exclamation icon, a message and a check box whose state is handed
 * back to the caller. The constructor fills in the texts but keeps the title for Display. Display
 * measures the message, resizes the label to fit it, and then restacks the check box, the OK
 * button and the form around the label before showing the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NORSALIO.Common.Utils;
using NORSALIO.Common.GUI.ExtListView;

namespace NORSALIO.Common.GUI
{
	public class ConfigurableWarning : Form, IConfigurableWarning
	{
        private Button okButton;
        private Label message;
        private CheckBox checkBox;
        private PictureBox pictureBoxIcon;
        private Label warningLabel;

		private System.ComponentModel.IContainer components = null;

        private String title;
        
        public ConfigurableWarning(String msg, String checkBoxText, String title) {
			InitializeComponent();

			pictureBoxIcon.Image = SystemIcons.Exclamation.ToBitmap();
            checkBox.Text = checkBoxText;
            // Literal backslash-n and backslash-r sequences in the message become real line
            // breaks, so text stored in escaped form still wraps.
            message.Text = msg.Replace(@"\n", "\n").Replace(@"\r", "\r");
            this.title = title;		
        }

		private void InitializeComponent()
		{
            this.okButton = new Button();
            this.message = new Label();
            this.checkBox = new CheckBox();
            this.pictureBoxIcon = new PictureBox();
            this.warningLabel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(156, 258);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(72, 24);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";            
            // 
            // message
            // 
            this.message.Location = new System.Drawing.Point(60, 33);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(669, 177);
            this.message.TabIndex = 1;
            this.message.Text = "Modifications of distribution parameters have been saved on your local computer.";
            // 
            // checkBox
            // 
            this.checkBox.Checked = true;
            this.checkBox.CheckState = CheckState.Checked;
            this.checkBox.Location = new System.Drawing.Point(63, 213);
            this.checkBox.Name = "checkBox";
            this.checkBox.Size = new System.Drawing.Size(582, 24);
            this.checkBox.TabIndex = 4;
            this.checkBox.Text = " Do not show this warning next time the form is closed.";
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxIcon.TabIndex = 3;
            this.pictureBoxIcon.TabStop = false;
            // 
            // warningLabel
            // 
            this.warningLabel.AutoSize = true;
            this.warningLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.warningLabel.Location = new System.Drawing.Point(60, 9);
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.Size = new System.Drawing.Size(58, 15);
            this.warningLabel.TabIndex = 5;
            this.warningLabel.Text = "Warning!";
            // 
            // ConfigurableWarning
            // 
            this.AcceptButton = okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(731, 294);
            this.Controls.Add(this.warningLabel);
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.checkBox);
            this.Controls.Add(this.message);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurableWarning";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Warning";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        public bool Display(bool initialState)
        {
            using (Graphics graphics = Graphics.FromHwnd(message.Handle)) {
                TextSizeCalculator textCalc = new TextSizeCalculator(graphics, message.Font);
                int linesFilled;
                int charactersFitted;
                // The label's current size is the bounding box for the measurement.
                SizeF sizeF = textCalc.CalcTextSize(message.Text, new SizeF(message.Width, message.Height), out linesFilled, out charactersFitted);
                
                message.Width = (int) sizeF.Width + 6;
                message.Height = (int) sizeF.Height + 6;
                checkBox.Top = message.Top + message.Height + 12;
                checkBox.Checked = initialState;
                okButton.Top = checkBox.Top + checkBox.Height + 12;

                // Height and Width are outer form sizes, so the constants also cover the caption
                // and borders. For example, a measured text of 300 by 40 gives a 306 by 46 label,
                // check box top 91, OK top 127, form height 192, width 378 and button left 153.
                Height = okButton.Top + okButton.Height + 41;

                Width = message.Left + message.Width + 12;
                Text = title;
                okButton.Left = Width / 2 - okButton.Width / 2;
            }
            ShowDialog();                
            // This is read after the modal dialog closes, so it returns the user's final choice,
            // starting from initialState.
            return checkBox.Checked;


        }
	}
}
