/*
 * Shows a dialog that lists the files and sub-folders of one transfer folder in an ExtListView
 * with three columns: a zero-width locked column, a fixed "Status" column and a file-name column.
 * Callers set SourceFolderPath and DestinationPath; each setter stores the value and rewrites its
 * header label, and the source setter also sets the window caption. The list rows are filled from
 * outside through the ListView property. Label text is cut to fit the label with an ellipsis, and
 * both labels are fitted again on every resize because the fit depends on the form width. The OK
 * button closes the form, and it is also the form's CancelButton, so Escape closes it too.
 */
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.ExtListView;
using System.Collections.Generic;

namespace NORSALIO.TransferManager.Transfers
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using CollectionUtils = NORSALIO.Common.CollectionUtils;

    public class TransferDetailsForm : Form
    {
        private string destinationPath;
        private string sourceFolderPath;
        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel topPanel2;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Label folderLabel;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Panel rightPanel;
        private System.Windows.Forms.Button buttonOk;
        /// <summary>
        /// The list view is created here rather than in InitializeComponent, so the constructor has
        /// to place it into middlePanel after the designer controls exist.
        /// </summary>
        private ExtListView listView = new ExtListView();
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Label destinationLabel;
        private System.Windows.Forms.Panel middlePanel;
        private System.ComponentModel.IContainer components;

        public TransferDetailsForm()
        {
            InitializeComponent();

            // InitializeComponent must run first because InitListView needs middlePanel and
            // imageList, which it creates.
            InitListView(listView, middlePanel);
        }

        public string SourceFolderPath
        {
            set
            {
                sourceFolderPath = value;
                UpdateSourceFolderPathLabel();
                SetupCaption(sourceFolderPath);
            }
        }

        private void SetupCaption(string sourcePath)
        {
            // Trailing backslashes are trimmed first so a folder path still yields its last
            // segment, e.g. "C:\Data\Reports\" becomes "C:\Data\Reports", the name is "Reports"
            // and the caption is "\"Reports\" - Folder Files"; a path with no backslash gives
            // LastIndexOf -1, so Substring(0) keeps the whole string.
            sourcePath = sourcePath.TrimEnd('\\');
            string name = sourcePath.Substring(sourcePath.LastIndexOf("\\") + 1);
            Text = '"' + name + "\" - Folder Files";
        }

        public string DestinationPath
        {
            set
            {
                destinationPath = value;
                UpdateDestinationPathLabel();
            }
        }

        private void UpdateDestinationPathLabel()
        {
            UpdateLabel(destinationLabel, "Destination Name: " + destinationPath);
        }

        private void UpdateSourceFolderPathLabel()
        {
            UpdateLabel(folderLabel, "Folder: " + sourceFolderPath);
        }

        private void UpdateLabel(Label label, string text)
        {
            int left = 4;
            // The label is given the form width minus 8 and a left offset of 4, which leaves 4
            // pixels on each side.
            int width = Width - 8;

            label.Width = width;
            label.Left = left;

            // Text is measured with the label's own Graphics and Font, so the fitted length
            // matches how the label draws the text.
            Graphics gr = label.CreateGraphics();
            GraphicsUnit oldUnit = gr.PageUnit;
            ITextSizeCalculator tsc = new TextSizeCalculator(gr, label.Font);
            // The fit box is the label width less 2 and its height less 10.
            label.Text = CutTextToFit(text, label.Width - 2, label.Height - 10, tsc);

            // The page unit saved before measuring is put back.
            gr.PageUnit = oldUnit;
        }

        public ExtListView ListView
        {
            get { return listView; }
        }

        private void InitListView(ExtListView view, Panel panel)
        {
            view.Dock = DockStyle.Fill;
            view.FullRowSelect = true;
            view.GridLines = true;
            view.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            view.Location = new Point(4, 48);
            view.MultiSelect = false;
            view.Name = "listView1";
            view.Size = new Size(432, 349);
            view.TabIndex = 3;
            view.View = View.Details;
            panel.Controls.Add(view);

            BindImageList.To(view, imageList, null);

            ExtColumnHeader emptyIconColumn = new ExtColumnHeader();
            // The first column is zero wide and size-locked, so it takes no visible space.
            emptyIconColumn.Width = 0;
            emptyIconColumn.LockSize = true;

            ExtColumnHeader statusColumn = new ExtColumnHeader();
            statusColumn.Text = ("Status");
            statusColumn.Width = 50;
            statusColumn.LockSize = true;

            ExtColumnHeader fileColumn = new ExtColumnHeader();
            fileColumn.Text = ("Files & Sub-folders");
            fileColumn.Width = 150;
            fileColumn.TextAlign = HorizontalAlignment.Left;

            view.Columns.Clear();
            view.AddColumns(CollectionUtils.New.List(emptyIconColumn, statusColumn, fileColumn));

            view.View = View.Details;
            view.FullRowSelect = true;
            // AutosizeColumns lets the view size its columns; OnLoad calls AdjustColumns once the
            // form is loaded.
            view.AutosizeColumns = true;
            view.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            view.HideSelection = true;
            view.GridLines = true;
            view.ItemToolTip = new FullRowToolTip();
        }

        private void OnClickOK(object sender, EventArgs e)
        {
            Close();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Columns are adjusted on Load, when the form has its final size, and not in the
            // constructor.
            listView.AdjustColumns();
        }

        private void OnResize(object sender, EventArgs e)
        {
            // Both labels are fitted again because UpdateLabel derives their width from the
            // current form Width.
            UpdateSourceFolderPathLabel();
            UpdateDestinationPathLabel();
        }

        public static String CutTextToFit(String text, int maxWidth, int maxHeight, ITextSizeCalculator tsc)
        {
            Size s = new Size(maxWidth, maxHeight);
            int charactersFit, linesFit;
            tsc.CalcTextSize(text, s, out charactersFit, out linesFit);
            // When the measured fit is shorter than the text, the text is cut three characters
            // before the fit point so the added "..." keeps it within the fit; e.g. 40 characters
            // with 30 fitting become 27 characters plus "...", 30 in all.
            if (charactersFit < text.Length)
                text = text.Substring(0, charactersFit - 3) + "...";
            return text;
        }

        #region Disposal
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Window Display
        private void InitializeComponent()
        {
            this.components =
                new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(TransferDetailsForm));
            this.leftPanel = new System.Windows.Forms.Panel();
            this.topPanel = new System.Windows.Forms.Panel();
            this.folderLabel = new System.Windows.Forms.Label();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.topPanel2 = new System.Windows.Forms.Panel();
            this.destinationLabel = new System.Windows.Forms.Label();
            this.middlePanel = new System.Windows.Forms.Panel();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.topPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // leftPanel
            // 
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(4, 435);
            this.leftPanel.TabIndex = 0;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.folderLabel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(4, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(434, 24);
            this.topPanel.TabIndex = 0;
            // 
            // folderLabel
            // 
            this.folderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderLabel.Location = new System.Drawing.Point(0, 0);
            this.folderLabel.Name = "folderLabel";
            this.folderLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.folderLabel.Size = new System.Drawing.Size(434, 24);
            this.folderLabel.TabIndex = 0;
            this.folderLabel.Text = "Folder:";
            this.folderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.buttonOk);
            this.bottomPanel.Controls.Add(this.statusBar);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(4, 387);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(434, 48);
            this.bottomPanel.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(180, 13);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 24);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.OnClickOK);
            //
            // statusBar
            //
            this.statusBar.Location = new System.Drawing.Point(0, 4);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(434, 44);
            this.statusBar.TabIndex = 1;
            // rightPanel
            // 
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.Location = new System.Drawing.Point(434, 24);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(4, 363);
            this.rightPanel.TabIndex = 1;
            // 
            // imageList
            // 
            this.imageList.ImageStream =
                ((System.Windows.Forms.ImageListStreamer)(
                resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor =
                System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            // 
            // topPanel2
            // 
            this.topPanel2.Controls.Add(this.destinationLabel);
            this.topPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel2.Location = new System.Drawing.Point(4, 24);
            this.topPanel2.Name = "topPanel2";
            this.topPanel2.Size = new System.Drawing.Size(430, 24);
            this.topPanel2.TabIndex = 2;
            // 
            // destinationLabel
            // 
            this.destinationLabel.BackColor =
                System.Drawing.SystemColors.Control;
            this.destinationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.destinationLabel.Location = new System.Drawing.Point(0, 0);
            this.destinationLabel.Name = "destinationLabel";
            this.destinationLabel.Size = new System.Drawing.Size(430, 24);
            this.destinationLabel.TabIndex = 0;
            this.destinationLabel.Text = "Destination Name:";
            //
            // middlePanel
            //
            this.middlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.middlePanel.Location = new System.Drawing.Point(4, 48);
            this.middlePanel.Name = "middlePanel";
            this.middlePanel.Size = new System.Drawing.Size(430, 339);
            this.middlePanel.TabIndex = 3;
            //
            // TransferDetailsForm
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonOk;
            this.ClientSize = new System.Drawing.Size(438, 435);
            this.Controls.Add(this.middlePanel);
            this.Controls.Add(this.topPanel2);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.leftPanel);
            this.Icon = ((System.Drawing.Icon)(
                resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 440);
            this.Name = "TransferDetailsForm";
            this.Text = "Folder Files";
            this.Resize += new System.EventHandler(this.OnResize);
            this.Load += new System.EventHandler(this.OnLoad);
            this.topPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.topPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }


}
