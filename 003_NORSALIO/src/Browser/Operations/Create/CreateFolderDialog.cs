/*
 * Modal form that collects a name and a description for a new folder. Init must supply the
 * validator and creator delegates before the form is shown. OK runs the validator and then the
 * creator on the trimmed text, and the form closes only when both return true. A
 * ServerChangedException raised during OK is stored and rethrown from ShowDialog after the form
 * has closed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using NORSALIO.Common.Utils;
using NORSALIO.Common;
using NORSALIO.WS;

namespace NORSALIO.Browser.Operations.Create
{
public class CreateFolderDialog : System.Windows.Forms.Form, ICreateFolderDialog
{
	private BinaryConverter<string, string, bool> validator;
	private BinaryConverter<string, string, bool> creator;
	private Exception error;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.TextBox TargetFolderNameEdit;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.TextBox FolderNameEdit;
	private System.Windows.Forms.TextBox DescriptionEdit;
	private System.Windows.Forms.Button cancelButton;
	private System.Windows.Forms.Button OkButton;

	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	public CreateFolderDialog()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		// OK stays disabled until the trimmed name is non-empty.
		OkButton.Enabled = false;
		FolderNameEdit.Focus();
	}

	private void FolderNameEdit_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		TrackFolderNameEditStatus();
	}

	private void TrackFolderNameEditStatus()
	{
		// The name is trimmed, so a name made only of spaces still leaves OK disabled.
		this.OkButton.Enabled = this.FolderName.Length > 0;
	}

	public void Init(BinaryConverter<string, string, bool> validator, BinaryConverter<string, string, bool> creator)
	{
		Debug.Assert(validator != null, "Validator cannot be null");
		Debug.Assert(creator != null, "Creator cannot be null");

		this.validator = validator;
		this.creator = creator;
	}

	private void OkButton_Click(object sender, System.EventArgs e)
	{
		try
		{
			// The check short-circuits, so the creator never runs when validation fails. Returning
			// here leaves the dialog open so the user can correct the input.
			if (!validator(FolderName, FolderDescription)
				|| !creator(FolderName, FolderDescription))
			{
				return;
			}

			CloseDialog();
		}
		catch (ServerChangedException ex)
		{
			// The exception is stored rather than thrown from the click handler, where it would
			// not reach the caller of ShowDialog. It is rethrown once the modal loop has ended.
			error = ex;
			CloseDialog();
		}
	}

	private void CloseDialog()
	{
		// Setting DialogResult before Close makes ShowDialog return OK for both successful
		// creation and the stored-error path.
		DialogResult = DialogResult.OK;
		Close();
	}

	// Read-only business properties
	public string FolderName
	{
		get { return this.FolderNameEdit.Text.Trim(); }
	}

	public string FolderDescription
	{
		get { return this.DescriptionEdit.Text.Trim(); }
	}

	// Write-only properties
	public string ParentFolderPath
	{
		set { this.TargetFolderNameEdit.Text = value; }
	}

	/// <summary>
	/// This method hides Form.ShowDialog, so a call through a plain Form reference reaches the base
	/// method and skips the rethrow.
	/// </summary>
	public DialogResult ShowDialog()
	{
		FolderNameEdit.Focus();
		// The stored error is cleared first, so an error from an earlier showing is not rethrown.
		error = null;
		DialogResult result = base.ShowDialog();
		if (error != null)
			throw error;
		return result;
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.label1 = new System.Windows.Forms.Label();
		this.TargetFolderNameEdit = new System.Windows.Forms.TextBox();
		this.label2 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.label4 = new System.Windows.Forms.Label();
		this.FolderNameEdit = new System.Windows.Forms.TextBox();
		this.DescriptionEdit = new System.Windows.Forms.TextBox();
		this.cancelButton = new System.Windows.Forms.Button();
		this.OkButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point(8, 8);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(232, 16);
		this.label1.TabIndex = 0;
		this.label1.Text = "You have selected to create a new folder in";
		// 
		// TargetFolderNameEdit
		// 
		this.TargetFolderNameEdit.BackColor = System.Drawing.SystemColors.Control;
		this.TargetFolderNameEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.TargetFolderNameEdit.Location = new System.Drawing.Point(16, 26);
		this.TargetFolderNameEdit.Name = "TargetFolderNameEdit";
		this.TargetFolderNameEdit.ReadOnly = true;
		this.TargetFolderNameEdit.Size = new System.Drawing.Size(360, 13);
		this.TargetFolderNameEdit.TabIndex = 10;
		this.TargetFolderNameEdit.TabStop = false;
		// 
		// label2
		// 
		this.label2.Location = new System.Drawing.Point(12, 52);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(385, 24);
		this.label2.TabIndex = 2;
		this.label2.Text = "Please specify parameters of the folder to create:";
		// 
		// label3
		// 
		this.label3.Location = new System.Drawing.Point(12, 80);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(68, 23);
		this.label3.TabIndex = 1;
		this.label3.Text = "&Name:";
		// 
		// label4
		// 
		this.label4.Location = new System.Drawing.Point(12, 111);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(76, 23);
		this.label4.TabIndex = 3;
		this.label4.Text = "&Description:";
		// 
		// FolderNameEdit
		// 
		this.FolderNameEdit.Location = new System.Drawing.Point(96, 80);
		this.FolderNameEdit.MaxLength = 256;
		this.FolderNameEdit.Name = "FolderNameEdit";
		this.FolderNameEdit.Size = new System.Drawing.Size(312, 20);
		this.FolderNameEdit.TabIndex = 2;
		this.FolderNameEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FolderNameEdit_KeyUp);
		// 
		// DescriptionEdit
		// 
		this.DescriptionEdit.AcceptsReturn = true;
		this.DescriptionEdit.Location = new System.Drawing.Point(96, 112);
		this.DescriptionEdit.MaxLength = 3000;
		this.DescriptionEdit.Multiline = true;
		this.DescriptionEdit.Name = "DescriptionEdit";
		this.DescriptionEdit.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.DescriptionEdit.Size = new System.Drawing.Size(312, 128);
		this.DescriptionEdit.TabIndex = 4;
		// 
		// cancelButton
		// 
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(336, 248);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.Size = new System.Drawing.Size(75, 23);
		this.cancelButton.TabIndex = 7;
		this.cancelButton.Text = "Cancel";
		// 
		// OkButton
		// 
		this.OkButton.Location = new System.Drawing.Point(251, 248);
		this.OkButton.Name = "OkButton";
		this.OkButton.Size = new System.Drawing.Size(75, 23);
		this.OkButton.TabIndex = 8;
		this.OkButton.Text = "OK";
		this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
		// 
		// CreateFolderDialog
		// 
		this.AcceptButton = this.OkButton;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(416, 279);
		this.Controls.AddRange(new System.Windows.Forms.Control[] {
																	  this.OkButton,
																	  this.cancelButton,
																	  this.TargetFolderNameEdit,
																	  this.FolderNameEdit,
																	  this.DescriptionEdit,
																	  this.label3,
																	  this.label4,
																	  this.label2,
																	  this.label1});
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "CreateFolderDialog";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Create New Folder";
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	#endregion

}

}
