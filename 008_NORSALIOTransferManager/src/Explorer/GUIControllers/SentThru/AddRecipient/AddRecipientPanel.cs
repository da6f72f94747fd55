/*
 * A borderless modeless panel where the user types recipient addresses and then chooses Add or
 * Cancel. Each edit is wrapped in a RecipientAddressChangedEventArgs and raised through
 * RecipientAddressChanged. The handler writes validity flags onto that same object, and the panel
 * then reads them back to enable Add and to show the length error. Add and Cancel close the panel
 * through ClosePanel with OK or Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RecipientType = NORSALIO.Distribution.RecipientUtils.RecipientType;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI.ModelessPanel;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.AddRecipient
{
	public class AddRecipientPanel : ModelessPanel,	IAddRecipientPanel
	{
		public event Action< RecipientAddressChangedEventArgs > RecipientAddressChanged;

		public RecipientType RecipientType
		{
			// This is a write-only setter, and it only rewrites the instruction label for the
			// given recipient type.
			set { SetInstruction( value ); }
		}

		public int PanelWidth
		{
			set { Width = value; }
		}

		private IContainer components = null;

		public AddRecipientPanel()
		{
			InitializeComponent();
			// Replaces the designer's "<N>" placeholder text with the real maximum address length.
			SetLabelText( NORSALIO.Common.Distribution.DistributionConsts.MAX_RECIPIENT_ADDRESS_LENGTH );
		}

		private void SetLabelText( int maxLength )
		{
			errorLabel.Text = "Recipient's address cannot be longer than " + maxLength + " characters.";
		}

		private void SetInstruction( RecipientType type )
		{
			labelInstruction.Text = "&Enter " + NORSALIO.Distribution.RecipientUtils.NameByType( type ) +
				" recipients' email addresses:";
		}

		private void ButtonAddClick( object sender, EventArgs e )
		{
			ClosePanel( DialogResult.OK );
		}

		private void ButtonCancelClick( object sender, EventArgs e )
		{
			ClosePanel( DialogResult.Cancel );
		}

		private void RecipientFieldTextChanged( object sender, EventArgs e )
		{
			RecipientAddressChangedEventArgs args = new RecipientAddressChangedEventArgs( recipientsField.Text );
			// The flags are read right after the event is raised, so handlers must set them
			// synchronously. Flags that no handler sets stay false, which leaves Valid true.
			Fire.Event( RecipientAddressChanged, args );

			buttonAdd.Enabled = args.Valid;
			errorImage.Visible = errorLabel.Visible = args.TooLongEmail;
		}

		protected override void BeforeShow()
		{
			// Clearing the text can raise TextChanged, so Add and the error indicators are reset
			// after it. This way the panel always opens with Add disabled and no error shown.
			recipientsField.Text = "";
			buttonAdd.Enabled = false;
			errorImage.Visible = errorLabel.Visible = false;
			recipientsField.Focus();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Layout setup: Add is the AcceptButton and Cancel is the CancelButton, so Enter and
		/// Escape reach them. KeyPreview lets the panel see keys before its child controls do.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.recipientsField = new System.Windows.Forms.TextBox();
			this.labelInstruction = new System.Windows.Forms.Label();
			this.errorLabel = new System.Windows.Forms.Label();
			this.errorImage = new System.Windows.Forms.PictureBox();
			( (System.ComponentModel.ISupportInitialize)( this.errorImage ) ).BeginInit();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point( 488, 54 );
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size( 75, 23 );
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler( this.ButtonCancelClick );
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.buttonAdd.BackColor = System.Drawing.SystemColors.Control;
			this.buttonAdd.Enabled = false;
			this.buttonAdd.Location = new System.Drawing.Point( 407, 54 );
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size( 75, 23 );
			this.buttonAdd.TabIndex = 2;
			this.buttonAdd.Text = "&Add";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler( this.ButtonAddClick );
			// 
			// recipientsField
			// 
			this.recipientsField.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.recipientsField.Location = new System.Drawing.Point( 9, 28 );
			this.recipientsField.Name = "recipientsField";
			this.recipientsField.Size = new System.Drawing.Size( 554, 20 );
			this.recipientsField.TabIndex = 1;
			this.recipientsField.TextChanged += new System.EventHandler( this.RecipientFieldTextChanged );
			// 
			// labelInstruction
			// 
			this.labelInstruction.AutoSize = true;
			this.labelInstruction.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F,
				System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
			this.labelInstruction.Location = new System.Drawing.Point( 6, 9 );
			this.labelInstruction.Margin = new System.Windows.Forms.Padding( 0 );
			this.labelInstruction.Name = "labelInstruction";
			this.labelInstruction.Size = new System.Drawing.Size( 184, 13 );
			this.labelInstruction.TabIndex = 0;
			this.labelInstruction.Text = "&Enter recipient\'s email address:";
			// 
			// errorLabel
			// 
			this.errorLabel.AutoSize = true;
			this.errorLabel.ForeColor = System.Drawing.Color.Red;
			this.errorLabel.Location = new System.Drawing.Point( 25, 54 );
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new System.Drawing.Size( 285, 13 );
			this.errorLabel.TabIndex = 4;
			this.errorLabel.Text = "Recipient\'s address cannot be longer than <N> characters.";
			// 
			// errorImage
			// 
			this.errorImage.Image = global::Properties.Resources.exclamation;
			this.errorImage.Location = new System.Drawing.Point( 11, 55 );
			this.errorImage.Name = "errorImage";
			this.errorImage.Size = new System.Drawing.Size( 13, 13 );
			this.errorImage.TabIndex = 5;
			this.errorImage.TabStop = false;
			// 
			// AddRecipientPanel
			// 
			this.AcceptButton = this.buttonAdd;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 238 ) ) ) ), ( (int)( ( (byte)( 242 ) ) ) ), ( (int)( ( (byte)( 247 ) ) ) ) );
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size( 572, 90 );
			this.Controls.Add( this.errorImage );
			this.Controls.Add( this.errorLabel );
			this.Controls.Add( this.labelInstruction );
			this.Controls.Add( this.recipientsField );
			this.Controls.Add( this.buttonAdd );
			this.Controls.Add( this.buttonCancel );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "AddRecipientPanel";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			( (System.ComponentModel.ISupportInitialize)( this.errorImage ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.TextBox recipientsField;
		private System.Windows.Forms.Label labelInstruction;
		private System.Windows.Forms.Label errorLabel;
		private System.Windows.Forms.PictureBox errorImage;
	}
}
