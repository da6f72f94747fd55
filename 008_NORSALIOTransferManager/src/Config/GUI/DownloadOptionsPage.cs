/*
 * Builds the Download options page for transfers: one tab holding a check box that turns on
 * automatic restart after a network error, spinners for the retry count and the retry delay, and a
 * pair of radio buttons that choose between overwriting and renaming a downloaded file that
 * already exists. The constructor gives the base class a DownloadRestartOptionFactory. Once the
 * controls exist, it hands four of them to Init. The base class handles the retry settings, and
 * this class reads and writes only the overwrite choice.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Trustbridge.Windows.Controls;

namespace NORSALIO.TransferManager.Config.GUI
{
    public class DownloadOptionsPage : TransferOptionsPage
    {
        private TabControl tabControl;
        private Label labelNetworkErrors;
        private BevelLine bevelLine2;
        private CheckBox checkBoxRestart;
        private GroupBox groupBox1;
        private NumericUpDown numericUpDownMaxRetries;
        private NumericUpDown numericUpDownRetryDelay;
        private Label labelMaximumRetries;
        private Label labelRetryDelay;
        private Label labelSeconds;
        private TabPage transferOptionsPage;

        /// <summary>
        /// Returns the tab built in InitializeComponent rather than this control; the base property
        /// returns null.
        /// </summary>
        public override TabPage Page
        {
            get { return transferOptionsPage; }
        }
        private BevelLine bevelLine1;
        private RadioButton radioButtonDontOverride;
        private RadioButton radioButtonOverride;
        private Label labelBehavior;

        private Container components = null;

        public DownloadOptionsPage() : base(new DownloadRestartOptionFactory())
        {
            // InitializeComponent must run first because it creates the controls passed to Init;
            // before it runs, those fields are still null.
            InitializeComponent();
            Init(new TransferPageControls(
                checkBoxRestart,
                numericUpDownRetryDelay,
                numericUpDownMaxRetries,
                radioButtonOverride));
        }

        protected override void DoSaveToModel(ITMWritableConfigurationModel model)
        {
            // Only the Override button's state is stored, because the rename option is simply the
            // opposite setting.
            model.OverrideExistingFilesOnDownload = radioButtonOverride.Checked;
        }

        protected override void DoLoadFromModel(ITMConfigurationModel model)
        {
            radioButtonOverride.Checked = model.OverrideExistingFilesOnDownload;
            // Both buttons are set so that exactly one is checked; for example, false leaves
            // Override cleared and DontOverride checked.
            radioButtonDontOverride.Checked = !model.OverrideExistingFilesOnDownload;
        }

        // The following is for designer only.

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.transferOptionsPage = new System.Windows.Forms.TabPage();
            this.bevelLine1 = new Trustbridge.Windows.Controls.BevelLine();
            this.radioButtonDontOverride = new System.Windows.Forms.RadioButton();
            this.radioButtonOverride = new System.Windows.Forms.RadioButton();
            this.labelBehavior = new System.Windows.Forms.Label();
            this.bevelLine2 = new Trustbridge.Windows.Controls.BevelLine();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelSeconds = new System.Windows.Forms.Label();
            this.labelRetryDelay = new System.Windows.Forms.Label();
            this.labelMaximumRetries = new System.Windows.Forms.Label();
            this.numericUpDownRetryDelay = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMaxRetries = new System.Windows.Forms.NumericUpDown();
            this.checkBoxRestart = new System.Windows.Forms.CheckBox();
            this.labelNetworkErrors = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.transferOptionsPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRetryDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxRetries)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.transferOptionsPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(408, 488);
            this.tabControl.TabIndex = 0;
            // 
            // transferOptionsPage
            // 
            this.transferOptionsPage.Controls.Add(this.bevelLine1);
            this.transferOptionsPage.Controls.Add(this.radioButtonDontOverride);
            this.transferOptionsPage.Controls.Add(this.radioButtonOverride);
            this.transferOptionsPage.Controls.Add(this.labelBehavior);
            this.transferOptionsPage.Controls.Add(this.bevelLine2);
            this.transferOptionsPage.Controls.Add(this.groupBox1);
            this.transferOptionsPage.Controls.Add(this.checkBoxRestart);
            this.transferOptionsPage.Controls.Add(this.labelNetworkErrors);
            this.transferOptionsPage.Location = new System.Drawing.Point(4, 22);
            this.transferOptionsPage.Name = "transferOptionsPage";
            this.transferOptionsPage.Size = new System.Drawing.Size(400, 462);
            this.transferOptionsPage.TabIndex = 0;
            this.transferOptionsPage.Text = "Download";
            // 
            // bevelLine1
            // 
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(256, 194);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(136, 2);
            this.bevelLine1.TabIndex = 21;
            this.bevelLine1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // radioButtonDontOverride
            // 
            this.radioButtonDontOverride.Location = new System.Drawing.Point(56, 240);
            this.radioButtonDontOverride.Name = "radioButtonDontOverride";
            this.radioButtonDontOverride.Size = new System.Drawing.Size(384, 32);
            this.radioButtonDontOverride.TabIndex = 24;
            this.radioButtonDontOverride.Text = "Automatically rename downloaded files (by adding order # to file name)";
            // 
            // radioButtonOverride
            // 
            this.radioButtonOverride.Location = new System.Drawing.Point(56, 216);
            this.radioButtonOverride.Name = "radioButtonOverride";
            this.radioButtonOverride.Size = new System.Drawing.Size(200, 24);
            this.radioButtonOverride.TabIndex = 23;
            this.radioButtonOverride.Text = "Overwrite files if they already exist";
            // 
            // labelBehavior
            // 
            this.labelBehavior.Location = new System.Drawing.Point(4, 184);
            this.labelBehavior.Name = "labelBehavior";
            this.labelBehavior.Size = new System.Drawing.Size(248, 23);
            this.labelBehavior.TabIndex = 22;
            this.labelBehavior.Text = "Behavior When Downloaded Files Already Exist";
            this.labelBehavior.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bevelLine2
            // 
            this.bevelLine2.Angle = 90;
            this.bevelLine2.Location = new System.Drawing.Point(140, 24);
            this.bevelLine2.Name = "bevelLine2";
            this.bevelLine2.Size = new System.Drawing.Size(256, 2);
            this.bevelLine2.TabIndex = 4;
            this.bevelLine2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelSeconds);
            this.groupBox1.Controls.Add(this.labelRetryDelay);
            this.groupBox1.Controls.Add(this.labelMaximumRetries);
            this.groupBox1.Controls.Add(this.numericUpDownRetryDelay);
            this.groupBox1.Controls.Add(this.numericUpDownMaxRetries);
            this.groupBox1.Location = new System.Drawing.Point(74, 72);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(312, 96);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Retry Settings";
            // 
            // labelSeconds
            // 
            this.labelSeconds.Location = new System.Drawing.Point(152, 56);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Size = new System.Drawing.Size(72, 16);
            this.labelSeconds.TabIndex = 4;
            this.labelSeconds.Text = "seconds";
            this.labelSeconds.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelRetryDelay
            // 
            this.labelRetryDelay.Location = new System.Drawing.Point(8, 56);
            this.labelRetryDelay.Name = "labelRetryDelay";
            this.labelRetryDelay.Size = new System.Drawing.Size(88, 16);
            this.labelRetryDelay.TabIndex = 3;
            this.labelRetryDelay.Text = "Retry Delay:";
            this.labelRetryDelay.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelMaximumRetries
            // 
            this.labelMaximumRetries.Location = new System.Drawing.Point(8, 24);
            this.labelMaximumRetries.Name = "labelMaximumRetries";
            this.labelMaximumRetries.Size = new System.Drawing.Size(96, 16);
            this.labelMaximumRetries.TabIndex = 2;
            this.labelMaximumRetries.Text = "Maximum Retries:";
            this.labelMaximumRetries.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // numericUpDownRetryDelay
            // 
            this.numericUpDownRetryDelay.Location = new System.Drawing.Point(104, 56);
            this.numericUpDownRetryDelay.Maximum = new decimal(new int[] {
                                                                             999,
                                                                             0,
                                                                             0,
                                                                             0});
            this.numericUpDownRetryDelay.Minimum = new decimal(new int[] {
                                                                             1,
                                                                             0,
                                                                             0,
                                                                             0});
            this.numericUpDownRetryDelay.Name = "numericUpDownRetryDelay";
            this.numericUpDownRetryDelay.Size = new System.Drawing.Size(40, 20);
            this.numericUpDownRetryDelay.TabIndex = 10;
            this.numericUpDownRetryDelay.Value = new decimal(new int[] {
                                                                           3,
                                                                           0,
                                                                           0,
                                                                           0});
            // 
            // numericUpDownMaxRetries
            // 
            this.numericUpDownMaxRetries.Location = new System.Drawing.Point(104, 24);
            this.numericUpDownMaxRetries.Maximum = new decimal(new int[] {
                                                                             999,
                                                                             0,
                                                                             0,
                                                                             0});
            this.numericUpDownMaxRetries.Minimum = new decimal(new int[] {
                                                                             1,
                                                                             0,
                                                                             0,
                                                                             0});
            this.numericUpDownMaxRetries.Name = "numericUpDownMaxRetries";
            this.numericUpDownMaxRetries.Size = new System.Drawing.Size(40, 20);
            this.numericUpDownMaxRetries.TabIndex = 5;
            this.numericUpDownMaxRetries.Value = new decimal(new int[] {
                                                                           5,
                                                                           0,
                                                                           0,
                                                                           0});
            // 
            // checkBoxRestart
            // 
            this.checkBoxRestart.Checked = true;
            this.checkBoxRestart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRestart.Location = new System.Drawing.Point(56, 40);
            this.checkBoxRestart.Name = "checkBoxRestart";
            this.checkBoxRestart.Size = new System.Drawing.Size(328, 24);
            this.checkBoxRestart.TabIndex = 0;
            this.checkBoxRestart.Text = "Restart download automatically in case of network error "; 
            // 
            // labelNetworkErrors
            // 
            this.labelNetworkErrors.Location = new System.Drawing.Point(4, 12);
            this.labelNetworkErrors.Name = "labelNetworkErrors";
            this.labelNetworkErrors.Size = new System.Drawing.Size(140, 23);
            this.labelNetworkErrors.TabIndex = 5;
            this.labelNetworkErrors.Text = "Network Errors Processing";
            this.labelNetworkErrors.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DownloadOptionsPage
            // 
            this.Controls.Add(this.tabControl);
            this.Name = "DownloadOptionsPage";
            this.Size = new System.Drawing.Size(408, 488);
            this.tabControl.ResumeLayout(false);
            this.transferOptionsPage.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRetryDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxRetries)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The base call reaches TransferOptionsPage.Dispose, which removes the change handlers
            // that Init added.
            base.Dispose(disposing);
        }
    }
}
