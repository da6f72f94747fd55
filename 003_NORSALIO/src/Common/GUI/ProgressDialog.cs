/*
 * Modal borderless dialog that shows a description while AsyncExec runs an action. ShowProgress is
 * the only way to create one, because the constructor is private. Loading the dialog starts the
 * action and passes the dialog as the result receiver. On success or error the dialog closes with
 * OK and forwards the outcome to the caller's receiver. Any exception thrown while closing or
 * forwarding is logged and not rethrown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;

namespace NORSALIO.Common.GUI
{
	public class ProgressDialog : System.Windows.Forms.Form, IResultReceiver
	{
		private static ILog log = LogManager.GetLogger(typeof(ProgressDialog));

        private ProgressDialog(Utils.NoArgsAction proc, IResultReceiver receiver,
            string description, IUserMessage userMessage)
		{
            exec = new AsyncExec(this, userMessage);
			this.receiver = receiver;
			this.proc = proc;

			InitializeComponent();
			label.Text = description;                       
		}

        public static void ShowProgress(
            Utils.NoArgsAction proc,
            IResultReceiver receiver, 
            string description, 
            IUserMessage userMessage)
        {
            ProgressDialog dlg = new ProgressDialog(proc, receiver, 
                description, userMessage);
            // The wait cursor is set on the dialog before ShowDialog and restored once ShowDialog
            // returns.
            using (GUI.WaitCursor.ForControl(dlg))
            {
                dlg.ShowDialog();
            }
        }

        protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void CloseDialog()
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
			this.label = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label.Location = new System.Drawing.Point(0, 0);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(296, 48);
			this.label.TabIndex = 0;
			this.label.Text = "description";
			this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ProgressDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(296, 48);
			this.ControlBox = false;
			this.Controls.Add(this.label);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProgressDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.OnLoad);
			this.ResumeLayout(false);

		}
		#endregion

        private void OnLoad(object sender, EventArgs e)
        {
            // Starting in the Load handler means the work begins only as the dialog is being
            // shown.
            exec.Execute(proc, this);
        }

        #region IResultReciever Members

        public void OnSuccess()
        {
            try
            {
                // The dialog is closed before the caller's receiver is told. An exception from
                // either step is caught below, so the receiver may not be called at all.
                CloseDialog();
                receiver.OnSuccess();
            }
            catch (Exception ex)
            {
                log.Error(GetType().Name, ex);
            }
        }

        public void OnError(Exception e)
        {
            try
            {
                // Same order as OnSuccess: close first, then forward the exception.
                CloseDialog();
                receiver.OnError(e);
            }
            catch (Exception ex)
            {
                log.Error(GetType().Name, ex);
            }
        }

        #endregion

        private System.Windows.Forms.Label label;
		private AsyncExec exec;
        private IResultReceiver receiver;
        private Utils.NoArgsAction proc;
        /// <summary>
        /// This stays null unless designer components are added, which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.Container components = null;
    }
}
