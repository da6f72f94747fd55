using System.Windows.Forms;
using log4net;

using NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Main
{
	/// <summary>
	/// This form is displayed when THRU plugin is disconnected from Outlook.
	/// Time to close parent process in the case it doesn't shut down its Redemption interop logon.
	/// </summary>
    public partial class ShutdownForm : System.Windows.Forms.Form
    {
        private const int second = 1000;
        private OneShotTimer closeTimer;

        public ShutdownForm()
		{          
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            // After 15 seconds (15 × 1000 ms) the form closes itself even if no disconnect
            // arrives.
            closeTimer = new OneShotTimer(second * 15);
            closeTimer.Tick += new NoArgsAction(Close);
            closeTimer.Start();
        }

        /// <summary>
        /// Stops the close timer so that it cannot fire later on a form that is already being
        /// dismissed.
        /// </summary>
        public void Disconnected()
        {
            closeTimer.Stop();
        }
    }
}
