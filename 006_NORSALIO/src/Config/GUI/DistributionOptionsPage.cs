/*
 * Options page for choosing where uploaded distribution files are stored: either the default
 * Outbox or a custom path under FOLDERS\COMMON or FOLDERS\HOME. DoLoadInfo copies the model's
 * custom flag and path into the radio button and text box, and DoValidateAndSaveInfo normalizes
 * and checks the typed path before writing it back to the model. The Browse button opens a folder
 * dialog whose callback fills the text box. Before that dialog opens, any pending proxy or tunnel
 * changes must be confirmed and applied. Text and radio changes are passed to base-class change
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI;
using NORSALIO.Config.GUI;
using NORSALIO.WS;

namespace NORSALIO.Config.GUI
{
	public class DistributionOptionsPage : BaseOptionsPage
	{
		#region Fields
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage distributionTabPage;
		private System.ComponentModel.IContainer components;
		private Panel contentsPanel;
		private TextBox OutboxPath;
		private RadioButton useCustomOutboxFolderButton;
		private RadioButton useDefaultOutboxButton;
		private Label StoreOptionsLabel;
		private Label LocalFilesLabel;
		private Button BrowseButton;
		private Trustbridge.Windows.Controls.BevelLine bevelLine4;

		private IFoldersDialogController folderDialog;
		private ICPRegistry cpRegistry;
		#endregion

		public DistributionOptionsPage(int priority, IFoldersDialogController folderDialog,
			ICPRegistry cpRegistry)
			: base(priority, OptionsPageKind.Distribution)
		{
			InitializeComponent();

			this.folderDialog = folderDialog;
			this.cpRegistry = cpRegistry;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.distributionTabPage = new System.Windows.Forms.TabPage();
			this.contentsPanel = new System.Windows.Forms.Panel();
			this.OutboxPath = new System.Windows.Forms.TextBox();
			this.useCustomOutboxFolderButton = new System.Windows.Forms.RadioButton();
			this.useDefaultOutboxButton = new System.Windows.Forms.RadioButton();
			this.StoreOptionsLabel = new System.Windows.Forms.Label();
			this.LocalFilesLabel = new System.Windows.Forms.Label();
			this.BrowseButton = new System.Windows.Forms.Button();
			this.bevelLine4 = new Trustbridge.Windows.Controls.BevelLine();
			this.tabControl.SuspendLayout();
			this.distributionTabPage.SuspendLayout();
			this.contentsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.distributionTabPage);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(488, 424);
			this.tabControl.TabIndex = 0;
			// 
			// distributionTabPage
			// 
			this.distributionTabPage.Controls.Add(this.contentsPanel);
			this.distributionTabPage.Location = new System.Drawing.Point(4, 22);
			this.distributionTabPage.Name = "distributionTabPage";
			this.distributionTabPage.Size = new System.Drawing.Size(480, 398);
			this.distributionTabPage.TabIndex = 0;
			this.distributionTabPage.Text = "Distribution Settings";
			// 
			// contentsPanel
			// 
			this.contentsPanel.Controls.Add(this.OutboxPath);
			this.contentsPanel.Controls.Add(this.useCustomOutboxFolderButton);
			this.contentsPanel.Controls.Add(this.useDefaultOutboxButton);
			this.contentsPanel.Controls.Add(this.StoreOptionsLabel);
			this.contentsPanel.Controls.Add(this.LocalFilesLabel);
			this.contentsPanel.Controls.Add(this.BrowseButton);
			this.contentsPanel.Controls.Add(this.bevelLine4);
			this.contentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.contentsPanel.Location = new System.Drawing.Point(0, 0);
			this.contentsPanel.Name = "contentsPanel";
			this.contentsPanel.Size = new System.Drawing.Size(480, 398);
			this.contentsPanel.TabIndex = 22;
			// 
			// OutboxPath
			// 
			this.OutboxPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.OutboxPath.Location = new System.Drawing.Point(92, 109);
			this.OutboxPath.Name = "OutboxPath";
			this.OutboxPath.Size = new System.Drawing.Size(291, 20);
			this.OutboxPath.TabIndex = 65;
			this.OutboxPath.TextChanged += new System.EventHandler(this.OutboxPathChanged);
			// 
			// useCustomOutboxFolderButton
			// 
			this.useCustomOutboxFolderButton.AutoSize = true;
			this.useCustomOutboxFolderButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.useCustomOutboxFolderButton.Location = new System.Drawing.Point(56, 83);
			this.useCustomOutboxFolderButton.Name = "useCustomOutboxFolderButton";
			this.useCustomOutboxFolderButton.Size = new System.Drawing.Size(92, 17);
			this.useCustomOutboxFolderButton.TabIndex = 64;
			this.useCustomOutboxFolderButton.TabStop = true;
			this.useCustomOutboxFolderButton.Text = "&Custom folder:";
			this.useCustomOutboxFolderButton.UseVisualStyleBackColor = true;
			this.useCustomOutboxFolderButton.CheckedChanged += new System.EventHandler(this.UseCustomOutboxFolderSwitched);
			// 
			// useDefaultOutboxButton
			// 
			this.useDefaultOutboxButton.AutoSize = true;
			this.useDefaultOutboxButton.Checked = true;
			this.useDefaultOutboxButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.useDefaultOutboxButton.Location = new System.Drawing.Point(56, 58);
			this.useDefaultOutboxButton.Name = "useDefaultOutboxButton";
			this.useDefaultOutboxButton.Size = new System.Drawing.Size(197, 17);
			this.useDefaultOutboxButton.TabIndex = 63;
			this.useDefaultOutboxButton.TabStop = true;
			this.useDefaultOutboxButton.Text = "\'Outbox\' subfolder in My &Home folder";
			this.useDefaultOutboxButton.UseVisualStyleBackColor = true;
			// 
			// StoreOptionsLabel
			// 
			this.StoreOptionsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.StoreOptionsLabel.Location = new System.Drawing.Point(36, 38);
			this.StoreOptionsLabel.Name = "StoreOptionsLabel";
			this.StoreOptionsLabel.Size = new System.Drawing.Size(245, 16);
			this.StoreOptionsLabel.TabIndex = 69;
			this.StoreOptionsLabel.Text = "Store uploaded distribution files and folders in:";
			// 
			// LocalFilesLabel
			// 
			this.LocalFilesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LocalFilesLabel.Location = new System.Drawing.Point(3, 17);
			this.LocalFilesLabel.Name = "LocalFilesLabel";
			this.LocalFilesLabel.Size = new System.Drawing.Size(124, 16);
			this.LocalFilesLabel.TabIndex = 68;
			this.LocalFilesLabel.Text = "Local Files Distribution";
			// 
			// BrowseButton
			// 
			this.BrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BrowseButton.Location = new System.Drawing.Point(389, 108);
			this.BrowseButton.Name = "BrowseButton";
			this.BrowseButton.Size = new System.Drawing.Size(75, 22);
			this.BrowseButton.TabIndex = 66;
			this.BrowseButton.Text = "&Browse...";
			this.BrowseButton.UseVisualStyleBackColor = true;
			this.BrowseButton.Click += new System.EventHandler(this.SelectCustomOutbox);
			// 
			// bevelLine4
			// 
			this.bevelLine4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine4.Angle = 90;
			this.bevelLine4.Location = new System.Drawing.Point(116, 23);
			this.bevelLine4.Name = "bevelLine4";
			this.bevelLine4.Size = new System.Drawing.Size(348, 2);
			this.bevelLine4.TabIndex = 67;
			this.bevelLine4.TabStop = false;
			// 
			// DistributionOptionsPage
			// 
			this.Controls.Add(this.tabControl);
			this.Name = "DistributionOptionsPage";
			this.Size = new System.Drawing.Size(488, 424);
			this.tabControl.ResumeLayout(false);
			this.distributionTabPage.ResumeLayout(false);
			this.contentsPanel.ResumeLayout(false);
			this.contentsPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region BaseOptionsPage Members
		public override TabPage Page
		{
			get { return this.distributionTabPage; }
		}

		protected override void DoLoadInfo(ConfigInfo info)
		{
			useCustomOutboxFolderButton.Checked = info.Model.IsCustomOutbox;
			// Called explicitly because setting Checked to the value it already has raises no
			// CheckedChanged, so the handler would not sync the controls.
			EnableBrowsing(info.Model.IsCustomOutbox);
        
			OutboxPath.Text = info.Model.OutboxFolderPath;
		}

		protected override bool DoValidateAndSaveInfo(ConfigInfo info,
			List<OptionsPageKind> dirtyPages, IList<Pair<Control, string>> errorList)
		{
			if (useCustomOutboxFolderButton.Checked)
			{
                // Turns forward slashes into backslashes and collapses repeats, e.g.
                // "folders//home/out" becomes "folders\home\out"; writing Text back raises
                // TextChanged.
                OutboxPath.Text = ClearOutboxFolderPath(OutboxPath.Text);
                if (OutboxPath.Text == "")
				{
				    errorList.Add(new Pair<Control, string>(
                        OutboxPath, "Path to custom distribution folder cannot be empty."));
				    return false;
				}
				if (StringUtils.FilePath.ContainsCharacters(OutboxPath.Text, StringUtils.FilePath.PATH_ILLEGAL_CHARS))
				{
					errorList.Add(new Pair<Control, string>(
						OutboxPath, "Custom distribution folder name should not contain characters ':', '<', '>', '|', '\"', '*', and '?'."));
					return false;
				}
                // Only trailing spaces are removed; leading spaces are then rejected by the regex
                // below.
                OutboxPath.Text = OutboxPath.Text.TrimEnd(new char[] { ' ' });

                // Accepts an optional leading backslash, then FOLDERS, then COMMON or HOME in any
                // case, then an optional subpath. "folders\home\out" passes and "\FOLDERS\OTHER"
                // fails.
                Regex rx = new Regex(
                    @"^\\?FOLDERS\\(COMMON|HOME)(\\.*)?$", 
                    RegexOptions.IgnoreCase);
                // A space beside a separator also fails, e.g. "\FOLDERS\HOME \out".
                if (!rx.IsMatch(OutboxPath.Text) ||
                    OutboxPath.Text.Contains(" \\") || OutboxPath.Text.Contains("\\ "))
                {
                    errorList.Add(new Pair<Control, string>(
                        OutboxPath, "Custom distribution folder name is malformed."));
                    return false;
                }
                // Stored paths always begin with a backslash: "FOLDERS\HOME" is saved as
                // "\FOLDERS\HOME".
                if (!OutboxPath.Text.StartsWith("\\")) OutboxPath.Text = "\\" + OutboxPath.Text;
            }

            info.Model.IsCustomOutbox = useCustomOutboxFolderButton.Checked;
			// In default mode the stored path is left untouched, so switching back to custom
			// restores it.
			if (info.Model.IsCustomOutbox)
			{
                info.Model.OutboxFolderPath = OutboxPath.Text;
			}

			return true;
		}

		private static string ClearOutboxFolderPath(string path)
		{
			path = Regex.Replace(path, "/", "\\");
			return Regex.Replace(path, @"[\\]+", @"\");
		}
		#endregion

        private void EnableBrowsing(bool enable)
        {
            BrowseButton.Enabled = enable;
            OutboxPath.Enabled = enable;
        }

        private void UseCustomOutboxFolderSwitched(object sender, EventArgs e)
        {
        	EnableBrowsing(useCustomOutboxFolderButton.Checked);
			FireOptionsChanged();
        }

		private void SelectCustomOutbox(object sender, EventArgs e)
		{
            // Stops a second dialog from opening while one is already shown.
            if (folderDialog.IsShown) return;
            if (!CanShowDialog()) return;

            using (WaitCursor.ForApplication())
            {
            	// An empty box starts the dialog at "/folders".
            	string custom = (OutboxPath.Text == "") ? "/folders" : OutboxPath.Text;
                // Browse stays disabled until SetCustomOutboxPath re-enables it, whatever the
                // dialog result.
                BrowseButton.Enabled = false;
				folderDialog.ShowDialog(cpRegistry.GetActualServer(ServerKeys.Default), 
					custom, SetCustomOutboxPath);
            }
		}

		private bool CanShowDialog()
		{
			// Returns true at once if neither Proxy nor Tunnel is dirty; otherwise the user must
			// confirm, and the result of applying both pages decides.
			if (!Changes.DirtyPages.Contains(OptionsPageKind.Proxy) &&
				!Changes.DirtyPages.Contains(OptionsPageKind.Tunnel)) return true;

			if (!ConfirmApplyChanges()) return false;

			return Changes.ApplyChanges(CollectionUtils.New.List(
				OptionsPageKind.Proxy, OptionsPageKind.Tunnel));
		}

		private bool ConfirmApplyChanges()
		{
			string msg = "You have modified " + RelatedPages() +
				".\n" + "These settings should be applied before Outbox selection." +
				"\n\nDo you want to proceed and apply the modified settings?";
			return Show.Confirm(msg);
		}

		/// <summary>
		/// With both pages dirty this yields "Thru connection parameters and proxy settings"; with
		/// only Proxy, "proxy settings".
		/// </summary>
		private string RelatedPages()
		{
			string result = "";
			if (Changes.DirtyPages.Contains(OptionsPageKind.Tunnel))
			{
				result += "Thru connection parameters";
				if (Changes.DirtyPages.Contains(OptionsPageKind.Proxy))
				{
					result += " and ";
				}
			}

			if (Changes.DirtyPages.Contains(OptionsPageKind.Proxy))
			{
				result += "proxy settings";
			}
			return result;
		}

		private void SetCustomOutboxPath(FoldersDialogArgs arg)
		{
			// On cancel the existing text is kept.
			if (arg.Result == DialogResult.OK)
			{
			    OutboxPath.Text = arg.FolderPath;
			}
			BrowseButton.Enabled = true;
		}

		private void OutboxPathChanged(object sender, EventArgs e)
		{
			HandleSimpleFieldChange(OutboxPath);
		}
	}
}
