/*
 * Dialog that reports a URL that could not be opened and shows that URL in a read-only box; the OK
 * button closes it.
 */
using System;
using System.Windows.Forms;

namespace NORSALIO.Common
{
	public partial class OpenBrowserError : Form
	{
		public OpenBrowserError()
		{
			InitializeComponent();
		}

		public void SetErrorDetails(string errorDetails)
		{
			lblErrorDetails.Text = "Error details: " + errorDetails;
		}

		public void SetUrl(string url)
		{
			tbxUrl.Text = url;
			// Clearing the selection leaves the caret at the start, so no URL text is shown
			// highlighted.
			tbxUrl.SelectionLength = 0;
			tbxUrl.SelectionStart = 0;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Close();
		}
	}

}
