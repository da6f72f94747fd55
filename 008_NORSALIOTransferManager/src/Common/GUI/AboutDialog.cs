/*
 * Modal About box that shows Product.Name and Product.Version and is centred on its owner.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI
{
	/// <summary>
	/// Shows the product's name and version.
	/// </summary>
	public class AboutDialog : Form
	{
		public AboutDialog()
		{
			Label text = new Label();
			text.Text = Product.Name + "\r\n\r\nVersion " + Product.Version;
			text.Dock = DockStyle.Fill;
			text.TextAlign = ContentAlignment.MiddleCenter;
			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Dock = DockStyle.Bottom;
			// The label is added before the button, so the bottom-docked OK button takes its strip
			// first and the filling label gets only the space left.
			Controls.Add(text);
			Controls.Add(okButton);
			AcceptButton = okButton;
			Text = "About " + Product.Name;
			ClientSize = new Size(300, 140);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
	}
}
