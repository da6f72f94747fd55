/*
 * Shows an attachment's name, icon and full server path in a fixed dialog with borderless
 * read-only text boxes, so the path can be selected and copied. Show gets the path from the
 * caller's converter, stores the name, path and icon in fields, then opens the form modally. The
 * Load handler copies those fields into the controls. If the converter returns null or an empty
 * string, no dialog appears.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using NORSALIO.Common.GUI;
using NORSALIO.Distribution;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Common.StringUtils;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;

#endregion

namespace NORSALIO.Outlook.MyDistrib {
  /// <summary>
  /// Simple dialod whick displays full attachment path in read-only textbox. Client
  /// can copy path and paste it into other app
  /// </summary>
  public class AttachmentPathDialog : System.Windows.Forms.Form, IAttachmentPathDialog {
    private System.Windows.Forms.Label attachmentLabel;
    private System.Windows.Forms.Label fullPathLabel;

    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.TextBox attachName;
    private System.Windows.Forms.TextBox fullPathTextBox;
    private System.Windows.Forms.PictureBox attachPicture;
    private System.Windows.Forms.ImageList il;

    private System.ComponentModel.Container components = null;
    private Image attachmentIcon;
    private string attachmentPath;

    private string attachmentName;
    /// <summary>
    /// Builds the extractor that adds the attachment's icon to il and reports where it put it.
    /// </summary>
    private AttachmentIconExtractorFactory extractorFactory = new AttachmentIconExtractorFactory();
    
    /// <summary>
    /// Constucts instance 
    /// </summary>
    public AttachmentPathDialog() {
      InitializeComponent();

      // A private 32-bit ImageList, created outside InitializeComponent and disposed explicitly in
      // Dispose.
      il = new ImageList();
      il.ColorDepth = ColorDepth.Depth32Bit;
    }

    #region IAttachmentPathDialog Members
    /// <summary>
    /// Shows dialog window. Accepts IAttachment and function used to extract full path
    /// information about attachment
    /// </summary>
    /// <param name="attachment">Attachment object</param>
    /// <param name="pathGetter">Function used to extract full information about attachment</param>
    public void Show(IAttachment attachment, Converter<IAttachment, string> pathGetter) {
      string fullPath = pathGetter(attachment);
      
      if (!CollectionUtils.Is.NullOrEmpty(fullPath)) {
        // Set before the icon is added, so icon pixels in the form's background color draw as
        // transparent.
        il.TransparentColor = this.BackColor;
        attachmentName = FilePathUtil.ExtractFileOrFolderName(attachment.Name);
        attachmentPath = fullPath;
        IIconExtractor extractor = extractorFactory.CreateExtractor(attachment, DotNetImageList.Adapt(il));
        // ExtractIcon returns an index into il, and that index picks the image shown in the
        // picture box.
        attachmentIcon = il.Images[extractor.ExtractIcon()];
        
        // Blocks until OK, Enter or Escape closes the form, because okButton is both the accept
        // and the cancel button.
        ShowDialog();
      }
    }

    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing ) {
        il.Dispose();
        if(components != null) {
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
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentPathDialog));
      this.attachmentLabel = new System.Windows.Forms.Label();
      this.fullPathLabel = new System.Windows.Forms.Label();
      this.okButton = new System.Windows.Forms.Button();
      this.attachName = new System.Windows.Forms.TextBox();
      this.fullPathTextBox = new System.Windows.Forms.TextBox();
      this.attachPicture = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.attachPicture)).BeginInit();
      this.SuspendLayout();
      // 
      // attachmentLabel
      // 
      this.attachmentLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.attachmentLabel.Location = new System.Drawing.Point(8, 16);
      this.attachmentLabel.Name = "attachmentLabel";
      this.attachmentLabel.Size = new System.Drawing.Size(75, 16);
      this.attachmentLabel.TabIndex = 0;
      this.attachmentLabel.Text = "Attachment:";
      // 
      // fullPathLabel
      // 
      this.fullPathLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.fullPathLabel.Location = new System.Drawing.Point(8, 48);
      this.fullPathLabel.Name = "fullPathLabel";
      this.fullPathLabel.Size = new System.Drawing.Size(72, 16);
      this.fullPathLabel.TabIndex = 1;
      this.fullPathLabel.Text = "Full Path:";
      // 
      // okButton
      // 
      this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.okButton.Location = new System.Drawing.Point(211, 73);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(80, 23);
      this.okButton.TabIndex = 2;
      this.okButton.Text = "OK";
      // 
      // attachName
      // 
      this.attachName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right))));
      this.attachName.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.attachName.Location = new System.Drawing.Point(111, 16);
      this.attachName.Name = "attachName";
      this.attachName.ReadOnly = true;
      this.attachName.Size = new System.Drawing.Size(382, 13);
      this.attachName.TabIndex = 3;
      this.attachName.Text = "attachment name";
      // 
      // fullPathTextBox
      // 
      this.fullPathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
      this.fullPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.fullPathTextBox.Location = new System.Drawing.Point(89, 48);
      this.fullPathTextBox.Name = "fullPathTextBox";
      this.fullPathTextBox.ReadOnly = true;
      this.fullPathTextBox.Size = new System.Drawing.Size(404, 13);
      this.fullPathTextBox.TabIndex = 4;
      this.fullPathTextBox.Text = "attachment full path";
      // 
      // attachPicture
      // 
      this.attachPicture.Location = new System.Drawing.Point(89, 16);
      this.attachPicture.Name = "attachPicture";
      this.attachPicture.Size = new System.Drawing.Size(16, 16);
      this.attachPicture.TabIndex = 5;
      this.attachPicture.TabStop = false;
      // 
      // AttachmentPathDialog
      // 
      this.AcceptButton = this.okButton;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.okButton;
      this.ClientSize = new System.Drawing.Size(494, 108);
      this.Controls.Add(this.attachPicture);
      this.Controls.Add(this.fullPathTextBox);
      this.Controls.Add(this.attachName);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.fullPathLabel);
      this.Controls.Add(this.attachmentLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(500, 140);
      this.Name = "AttachmentPathDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Attachment Path";
      this.Load += new System.EventHandler(this.AttachmentPathDialog_Load);
      ((System.ComponentModel.ISupportInitialize)(this.attachPicture)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    /// <summary>
    /// Runs when the form first shows, so Show must fill the fields before ShowDialog. The title
    /// becomes, for example, "Path to 'report.pdf'".
    /// </summary>
    private void AttachmentPathDialog_Load(object sender, System.EventArgs e) {
      this.attachPicture.Image = this.attachmentIcon;
      this.attachName.Text = this.attachmentName;
      this.fullPathTextBox.Text = this.attachmentPath;

      Text = "Path to '" + attachmentName + "'";
    }
  }
}
