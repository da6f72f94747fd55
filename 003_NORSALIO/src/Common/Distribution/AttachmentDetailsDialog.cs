/*
 * Builds its controls in code at fixed pixel positions. Show fills them from an AttachmentInfo and
 * then blocks in ShowDialog until the dialog is closed. While it is open, UpdateAttachmentSize can
 * rewrite the size line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO.Common.Distribution
{
    /// <summary>
    /// Modal dialog with the details of one attachment: icon, name, location, path, server and
    /// size; the size may be updated while the dialog is open.
    /// </summary>
    public class AttachmentDetailsDialog : Form, IAttachmentDetailsDialog
    {
        private PictureBox iconBox;
        private Label nameLabel;
        private Label detailsLabel;
        private Label sizeLabel;
        private Button closeButton;

        public AttachmentDetailsDialog()
        {
            iconBox = new PictureBox();
            nameLabel = new Label();
            detailsLabel = new Label();
            sizeLabel = new Label();
            closeButton = new Button();
            // Layout is suspended while positions, sizes and the control list are set, then
            // resumed once at the end.
            SuspendLayout();

            iconBox.Location = new Point(12, 12);
            iconBox.Size = new Size(32, 32);
            iconBox.SizeMode = PictureBoxSizeMode.CenterImage;
            nameLabel.Location = new Point(56, 12);
            nameLabel.Size = new Size(300, 32);
            detailsLabel.Location = new Point(12, 56);
            detailsLabel.Size = new Size(344, 64);
            sizeLabel.Location = new Point(12, 124);
            sizeLabel.Size = new Size(344, 20);
            closeButton.Text = "&Close";
            closeButton.Location = new Point(281, 152);
            closeButton.Size = new Size(75, 23);
            // Together with CancelButton, the button and the Esc key both close the dialog, and
            // ShowDialog returns Cancel.
            closeButton.DialogResult = DialogResult.Cancel;

            // The button spans 281 to 356, so 368 leaves a 12-pixel right margin, the same as the
            // left one.
            ClientSize = new Size(368, 187);
            Controls.Add(iconBox);
            Controls.Add(nameLabel);
            Controls.Add(detailsLabel);
            Controls.Add(sizeLabel);
            Controls.Add(closeButton);
            CancelButton = closeButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Attachment Details";
            ResumeLayout(false);
        }

        public void Show(AttachmentInfo info)
        {
            iconBox.Image = info.icon;
            nameLabel.Text = info.name;
            // With a null serverUrl the Server line is left out and the label shows two lines.
            detailsLabel.Text = "Location: " + info.location + "\nPath: " + info.path +
                (info.serverUrl != null ? "\nServer: " + info.serverUrl : "");
            // The size is set before ShowDialog because that call does not return until the dialog
            // closes.
            UpdateAttachmentSize(info.size);
            ShowDialog();
        }

        public void UpdateAttachmentSize(long size)
        {
            sizeLabel.Text = "Size: " + SizeUtils.GetSizeWithUnits(size);
        }
    }
}
