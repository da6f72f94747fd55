/*
 * A modal dialog that runs queued actions one at a time while it is on screen. Callers add actions
 * with AddTask and then call ExecuteTasks. OnLoad starts a one-shot timer, and each tick dequeues
 * and runs one action, then either restarts the timer or closes the dialog with OK. The first
 * exception ends the run with Abort and is rethrown to the caller of ExecuteTasks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common.Utils;
using log4net;

namespace NORSALIO.Outlook.Main
{
    /// <summary>
    /// This dialog during show executes all the tasks registered
    /// </summary>
    public class FormPublisherProgressDialog : System.Windows.Forms.Form, IFormPublisherProgressDialog
    {
        /// <summary>
        /// Holds the exception that aborted the last run. OnLoad clears it, so a reused dialog
        /// starts clean.
        /// </summary>
        private Exception error = null;
        private Label label1;
        private Label label2;
        private readonly Queue<NoArgsAction> tasks = new Queue<NoArgsAction>();
        private readonly OneShotTimer timer = new OneShotTimer(10);
        private IContainer components = null;

        public FormPublisherProgressDialog()
        {
            InitializeComponent();
            timer.Tick += ExecuteTask;
        }

        private void ExecuteTask()
        {
            try
            {
                NoArgsAction action = tasks.Dequeue();
                action.Invoke();
                // Each following task goes through the timer again instead of running in a loop
                // here, so control returns to the dialog between tasks.
                ScheduleTask();
            }
            catch (Exception e)
            {
                // Tasks still in the queue are not run; they stay queued for a later ExecuteTasks
                // call.
                CloseWithError(e);
            }
        }

        public void AddTask(NoArgsAction task)
        {
            tasks.Enqueue(task);
        }

        public void ExecuteTasks()
        {
            // With an empty queue the dialog is never shown and nothing is thrown.
            if (tasks.Count > 0)
            {
                DialogResult result = ShowDialog();
                if (DialogResult.Abort == result)
                {
                    throw error;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            error = null;
            ScheduleTask();
        }

        private void ScheduleTask()
        {
            if (tasks.Count > 0)
            {
                timer.Start();
            }
            else
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void CloseWithError(Exception e)
        {
            error = e;
            DialogResult = DialogResult.Abort;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (FormPublisherProgressDialog));
            this.label1 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Bottom)
                                                  | AnchorStyles.Left)
                                                 | AnchorStyles.Right));
            this.label1.Location = new Point(12, 84);
            this.label1.Name = "label1";
            this.label1.Size = new Size(366, 52);
            this.label1.TabIndex = 1;
            this.label1.Text = "Please wait while Thru Outlook Edition installs Thru Outlook forms.\r\n\r\nIf DigitalID is installed in this Outlook, access warning may be displayed,\r\nplease click OK.";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Image = ((Image) (resources.GetObject("label2.Image")));
            this.label2.Location = new Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(149, 71);
            this.label2.TabIndex = 2;
            // 
            // FormPublisherProgressDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(395, 151);
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FormPublisherProgressDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
