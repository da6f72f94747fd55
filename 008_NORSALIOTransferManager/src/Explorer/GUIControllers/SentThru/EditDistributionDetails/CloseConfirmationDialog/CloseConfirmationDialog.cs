/*
 * Asks whether to save modified distribution parameters before closing. Its three buttons, Yes, No
 * and Continue Editing, return DialogResult.Yes, No and Cancel. Enter picks Yes and Escape picks
 * Continue Editing through AcceptButton and CancelButton. The caption and icon are set after the
 * designer code runs. Instances come from the service locator through
 * CloseConfirmationDialogFactory, and callers show the dialog through ICloseConfirmationDialog.
 */
using System.Windows.Forms;
using NORSALIO.Common;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.CloseConfirmationDialog
{
   public class CloseConfirmationDialog : Form, ICloseConfirmationDialog
   {
      public CloseConfirmationDialog( )
      {
         InitializeComponent( );
         Init( );
      }

      private void Init( )
      {
         // Runs after InitializeComponent, so Product.Name replaces the designer caption "Close
         // Confirmation".
         Text = Product.Name;
         // The icon is converted to a bitmap because the PictureBox takes an Image.
         var icon = Platform.Win32.GetStandardExclamationIcon( );
         exclamationIcon.Image = icon.ToBitmap( );
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if ( disposing && components != null )
         {
            components.Dispose( );
         }
         base.Dispose( disposing );
      }
      
      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent( )
      {
         this.buttonYes = new System.Windows.Forms.Button();
         this.buttonNo = new System.Windows.Forms.Button();
         this.buttonContinue = new System.Windows.Forms.Button();
         this.label1 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.exclamationIcon = new System.Windows.Forms.PictureBox();
         ((System.ComponentModel.ISupportInitialize)(this.exclamationIcon)).BeginInit();
         this.SuspendLayout();
         // 
         // buttonYes
         // 
         this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
         this.buttonYes.Location = new System.Drawing.Point(53, 60);
         this.buttonYes.Name = "buttonYes";
         this.buttonYes.Size = new System.Drawing.Size(111, 23);
         this.buttonYes.TabIndex = 0;
         this.buttonYes.Text = "&Yes, Save Changes";
         this.buttonYes.UseVisualStyleBackColor = true;
         // 
         // buttonNo
         // 
         this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
         this.buttonNo.Location = new System.Drawing.Point(170, 60);
         this.buttonNo.Name = "buttonNo";
         this.buttonNo.Size = new System.Drawing.Size(120, 23);
         this.buttonNo.TabIndex = 1;
         this.buttonNo.Text = "&No, Discard Changes";
         this.buttonNo.UseVisualStyleBackColor = true;
         // 
         // buttonContinue
         // 
         this.buttonContinue.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.buttonContinue.Location = new System.Drawing.Point(296, 60);
         this.buttonContinue.Name = "buttonContinue";
         this.buttonContinue.Size = new System.Drawing.Size(98, 23);
         this.buttonContinue.TabIndex = 2;
         this.buttonContinue.Text = "&Continue Editing";
         this.buttonContinue.UseVisualStyleBackColor = true;
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(50, 9);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(311, 13);
         this.label1.TabIndex = 3;
         this.label1.Text = "You have modified distribution parameters but did not save them.";
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(50, 28);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(224, 13);
         this.label2.TabIndex = 4;
         this.label2.Text = "Do you want to save changes to Thru server?";
         // 
         // exclamationIcon
         // 
         this.exclamationIcon.Location = new System.Drawing.Point(12, 9);
         this.exclamationIcon.Name = "exclamationIcon";
         this.exclamationIcon.Size = new System.Drawing.Size(32, 32);
         this.exclamationIcon.TabIndex = 5;
         this.exclamationIcon.TabStop = false;
         // 
         // CloseConfirmationDialog
         // 
         this.AcceptButton = this.buttonYes;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.buttonContinue;
         this.ClientSize = new System.Drawing.Size(406, 95);
         this.Controls.Add(this.exclamationIcon);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.buttonContinue);
         this.Controls.Add(this.buttonNo);
         this.Controls.Add(this.buttonYes);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "CloseConfirmationDialog";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Close Confirmation";
         ((System.ComponentModel.ISupportInitialize)(this.exclamationIcon)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion
      
      #endregion

      protected System.Windows.Forms.Button buttonYes;
      protected System.Windows.Forms.Button buttonNo;
      protected System.Windows.Forms.Button buttonContinue;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.PictureBox exclamationIcon;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      #region ICloseConfirmationDialog implementation

      /// <summary>
      /// Потому что нам требуется приединение этого типа к Поиску, но не требуется
      /// делаться этот метод скоупом для Поиска. Чтобы сделать скоуп, нужно создавать
      /// еще один интерфейс, а михо этого очень не хочется.
      /// Мало того, мы нарушаем правило делать классы для Поиска именно с интерфейсом
      /// </summary>
      DialogResult ICloseConfirmationDialog.ShowDialog( IWin32Window owner )
      {
         // Explicit implementation that forwards to Form.ShowDialog, so callers holding only the
         // interface still get the modal result.
         return ShowDialog( owner );
      }      
      #endregion
   }

   public class CloseConfirmationDialogFactory : ICloseConfirmationDialogFactory
   {
      private readonly Framework.IServiceLocator locator;

      public CloseConfirmationDialogFactory( Framework.IServiceLocator locator )
      {
         this.locator = locator;
      }

      /// <summary>
      /// Each call asks the locator again; whether that yields a new dialog or a shared one depends
      /// on how the locator is set up.
      /// </summary>
      public ICloseConfirmationDialog GetCloseConfirmationDialog( )
      {
         return locator.GetObject< ICloseConfirmationDialog >( );
      }
   }
}
