/*
 * A Windows Forms options page with one numeric field: the interval, in minutes, between reloads
 * of the Sent Thru Folder. It moves that value between the control and an
 * ITMWritableConfigurationModel. The base page calls DoLoadInfo to fill the control from the model
 * and DoValidateAndSaveInfo to write the value back. Between those calls, each text change raises
 * FireOptionsChanged so the page counts as edited, and leaving the field runs the numeric
 * validator with a default of 5.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Norlanex.Windows.Controls;

using CollectionUtils = NORSALIO.Common.CollectionUtils;
using UpDownValidator = NORSALIO.Common.GUI.UpDownValidator;
using Diag = System.Diagnostics;

namespace NORSALIO.TransferManager.Config.GUI
{
    using Config = NORSALIO.Config.GUI;

    /// <summary>
    /// Options page that edits the distribution cache reload interval, in minutes, on the
    /// SENTTHRUFOLDER options kind.
    /// </summary>
    public class SentThruOptionsPage : Config.BaseOptionsPage
    {
        private System.Windows.Forms.TabControl tabControl;
        private Label labelSynchronization;
        private BevelLine bevelLine;

        private TabPage sentThruFolderOptionsPage;
        private Label labelReloadSentThruFolder;
        private NumericUpDown numericUpDownReloadInterval;
        private Label labelMinutes;
        private System.ComponentModel.Container components = null;

        public SentThruOptionsPage(int priority) : base(priority, Config.OptionsPageKind.SENTTHRUFOLDER)
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Runs after InitializeComponent because the handlers attach to the control it creates;
        /// Dispose detaches the same two handlers.
        /// </summary>
        private void Init()
        {
            numericUpDownReloadInterval.Validating += OnValidatingReloadInterval;
            numericUpDownReloadInterval.TextChanged += OnValueChanged;
        }

        /// <summary>
        /// Hands the field and the default of 5 to UpDownValidator.ValidateNumeric when focus
        /// leaves the control.
        /// </summary>
        private void OnValidatingReloadInterval(object sender, EventArgs e)
        {
            UpDownValidator.ValidateNumeric(numericUpDownReloadInterval, defaultDistReloadTimeout);
        }

        /// <summary>
        /// TextChanged fires as the text is typed, so the page is marked changed before the value
        /// is committed.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            FireOptionsChanged();
        }

        public override TabPage Page
        {
            get { return sentThruFolderOptionsPage; }
        }

        /// <summary>
        /// Matches the designer's initial Value of 5, which lies inside the control's 1 to 999
        /// range.
        /// </summary>
        private const decimal defaultDistReloadTimeout = 5;

        protected override void DoLoadInfo(Config.ConfigInfo info)
        {
            ITMWritableConfigurationModel model = getModel(info);
            Diag.Debug.Assert(model != null);
            // NumericUpDown throws ArgumentOutOfRangeException when the assigned Value lies
            // outside its 1 to 999 range.
            numericUpDownReloadInterval.Value = model.DistCacheReloadInterval;
        }

        protected override bool DoValidateAndSaveInfo(Config.ConfigInfo info, List<Config.OptionsPageKind> dirtyPages,
                                                      IList<CollectionUtils.Pair<Control, string>> errorList)
        {
            ITMWritableConfigurationModel model = getModel(info);
            // Nothing is checked here, so the method returns true and adds nothing to errorList.
            // The control's range is the only bound on the saved value.
            model.DistCacheReloadInterval = Convert.ToInt32(numericUpDownReloadInterval.Value);
            return true;
        }

        public static ITMWritableConfigurationModel getModel(Config.ConfigInfo info)
        {
            // The as cast yields null for any other model type, and the assert after it runs only
            // in debug builds.
            ITMWritableConfigurationModel model = info.Model as ITMWritableConfigurationModel;
            Diag.Debug.Assert(model != null);
            return model;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Sets the field's Minimum to 1, its Maximum to 999 and its initial Value to 5.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.sentThruFolderOptionsPage = new System.Windows.Forms.TabPage();
            this.labelMinutes = new System.Windows.Forms.Label();
            this.labelReloadSentThruFolder = new System.Windows.Forms.Label();
            this.numericUpDownReloadInterval = new System.Windows.Forms.NumericUpDown();
            this.bevelLine = new Norlanex.Windows.Controls.BevelLine();
            this.labelSynchronization = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.sentThruFolderOptionsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReloadInterval)).BeginInit();
            this.SuspendLayout();
            this.tabControl.Controls.Add(this.sentThruFolderOptionsPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(408, 488);
            this.tabControl.TabIndex = 0;
            this.sentThruFolderOptionsPage.Controls.Add(this.labelMinutes);
            this.sentThruFolderOptionsPage.Controls.Add(this.labelReloadSentThruFolder);
            this.sentThruFolderOptionsPage.Controls.Add(this.numericUpDownReloadInterval);
            this.sentThruFolderOptionsPage.Controls.Add(this.bevelLine);
            this.sentThruFolderOptionsPage.Controls.Add(this.labelSynchronization);
            this.sentThruFolderOptionsPage.Location = new System.Drawing.Point(4, 22);
            this.sentThruFolderOptionsPage.Name = "sentThruFolderOptionsPage";
            this.sentThruFolderOptionsPage.Size = new System.Drawing.Size(400, 462);
            this.sentThruFolderOptionsPage.TabIndex = 0;
            this.sentThruFolderOptionsPage.Text = "Sent Thru Folder";
            this.labelMinutes.Location = new System.Drawing.Point(332, 40);
            this.labelMinutes.Name = "labelMinutes";
            this.labelMinutes.Size = new System.Drawing.Size(47, 16);
            this.labelMinutes.TabIndex = 0;
            this.labelMinutes.Text = "minutes";
            this.labelMinutes.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.labelReloadSentThruFolder.Location = new System.Drawing.Point(56, 40);
            this.labelReloadSentThruFolder.Name = "labelReloadSentThruFolder";
            this.labelReloadSentThruFolder.Size = new System.Drawing.Size(219, 16);
            this.labelReloadSentThruFolder.TabIndex = 0;
            this.labelReloadSentThruFolder.Text = "Reload Sent Thru Folder from server every";
            this.labelReloadSentThruFolder.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.numericUpDownReloadInterval.Location = new System.Drawing.Point(281, 40);
            this.numericUpDownReloadInterval.Maximum = new System.Decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownReloadInterval.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownReloadInterval.Name = "numericUpDownReloadInterval";
            this.numericUpDownReloadInterval.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownReloadInterval.TabIndex = 1;
            this.numericUpDownReloadInterval.Value = new System.Decimal(new int[] {
            5,
            0,
            0,
            0});
            this.bevelLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine.Angle = 90;
            this.bevelLine.Location = new System.Drawing.Point(91, 24);
            this.bevelLine.Name = "bevelLine";
            this.bevelLine.Size = new System.Drawing.Size(298, 2);
            this.bevelLine.TabIndex = 4;
            this.labelSynchronization.Location = new System.Drawing.Point(4, 12);
            this.labelSynchronization.Name = "labelSynchronization";
            this.labelSynchronization.Size = new System.Drawing.Size(91, 23);
            this.labelSynchronization.TabIndex = 1;
            this.labelSynchronization.Text = "Synchronization";
            this.labelSynchronization.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Controls.Add(this.tabControl);
            this.Name = "SentThruOptionsPage";
            this.Size = new System.Drawing.Size(408, 488);
            this.tabControl.ResumeLayout(false);
            this.sentThruFolderOptionsPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReloadInterval)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Detaches the handlers added in Init, then disposes the designer container when disposing
        /// is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            numericUpDownReloadInterval.Validating -= OnValidatingReloadInterval;
            numericUpDownReloadInterval.TextChanged -= OnValueChanged;

            if (disposing)
                if( components != null ) components.Dispose();

            base.Dispose(disposing);
        }
    }
}
