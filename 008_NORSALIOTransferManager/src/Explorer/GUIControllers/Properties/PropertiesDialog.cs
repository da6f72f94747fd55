/*
 * Shows a server entry's properties in a WinForms dialog built in code as a two-column table of
 * captions and fields. The caller fills the fields through write-only properties and SetIcon, and
 * sets what may be edited with Initialize. Owner-only data can come later through
 * AdditionalProperties, or a load failure through AdditionalPropertiesError. Typing in the name or
 * description box enables Apply. OK and Apply call SaveChanges, which passes the old and new
 * values to the change handler and keeps as saved only the parts the handler did not mark as
 * failed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Browser.Model;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common.Utils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	/// <summary>
	/// Properties of a file or folder: name and description (editable as Initialize allows),
	/// type, location, size, dates, users and permissions, with buttons for the permission details
	/// and the transaction log. OK and Apply hand the edit to the change handler.
	/// </summary>
	public class PropertiesDialog : Form
	{
		/// <summary>
		/// Receives a message and the exception from AdditionalPropertiesError, e.g. "Unable to
		/// load the folder properties.".
		/// </summary>
		private readonly BinaryAction<string, Exception> loadErrorHandler;
		private readonly Action<PropertiesChangeArgs> changeHandler;

		private readonly PictureBox iconBox = new PictureBox();
		private readonly TextBox nameBox = new TextBox();
		private readonly TextBox descriptionBox = new TextBox();
		private readonly Label typeLabel = new Label();
		private readonly Label locationLabel = new Label();
		private readonly Label sizeLabel = new Label();
		private readonly Label createdLabel = new Label();
		private readonly Label modifiedLabel = new Label();
		private readonly Label createdByLabel = new Label();
		private readonly Label modifiedByLabel = new Label();
		private readonly Label userLabel = new Label();
		private readonly Label permissionsLabel = new Label();
		private readonly Panel permissionsPanel = new Panel();
		private readonly Button permissionDetailsButton = new Button();
		private readonly Button transactionLogButton = new Button();
		private readonly Button okButton = new Button();
		private readonly Button cancelButton = new Button();
		private readonly Button applyButton = new Button();
		private readonly TableLayoutPanel table = new TableLayoutPanel();

		/// <summary>
		/// The name and description last known to be stored; SaveChanges compares the boxes with
		/// them and sends them as OldName and OldDescription.
		/// </summary>
		private string savedName = "";
		private string savedDescription = "";

		public PropertiesDialog(BinaryAction<string, Exception> loadErrorHandler, Action<PropertiesChangeArgs> changeHandler)
		{
			this.loadErrorHandler = loadErrorHandler;
			this.changeHandler = changeHandler;
			InitializeComponent();
		}

		public new string Name
		{
			// Writing nameBox.Text raises TextChanged, which enables Apply; Initialize turns Apply
			// off again, so it belongs after the fields are filled. A name "report.txt" titles the
			// dialog "report.txt Properties".
			set { nameBox.Text = savedName = value; Text = value + " Properties"; }
		}

		public string Description
		{
			set { descriptionBox.Text = savedDescription = value; }
		}

		public string User
		{
			set { userLabel.Text = value; }
		}

		public string ContentSize
		{
			set { sizeLabel.Text = value; }
		}

		public string Permissions
		{
			set { permissionsLabel.Text = value; }
		}

		public string CreatedDate
		{
			set { createdLabel.Text = value; }
		}

		public string ModifiedDate
		{
			set { modifiedLabel.Text = value; }
		}

		public string Type
		{
			set { typeLabel.Text = value; }
		}

		public new string Location
		{
			set { locationLabel.Text = value; }
		}

		public bool CanEditDescription
		{
			// Sets only the description box's ReadOnly flag, like Initialize's second argument;
			// Apply is left as it is.
			set { descriptionBox.ReadOnly = !value; }
		}

		public Panel PermissionsPanel
		{
			get { return permissionsPanel; }
		}

		public Button TransactionLogButton
		{
			get { return transactionLogButton; }
		}

		public Button PermissionDetailsButton
		{
			get { return permissionDetailsButton; }
		}

		public void SetIcon(IModelEntry content, IIconExtractorFactory iconFactory)
		{
			ImageList images = new ImageList();
			images.ColorDepth = ColorDepth.Depth32Bit;
			images.ImageSize = new Size(32, 32);
			// The extractor puts the icon into the 32-by-32 list and returns its index, which
			// picks the image shown.
			int index = iconFactory.CreateExtractor(content, DotNetImageList.Adapt(images)).ExtractIcon();
			iconBox.Image = images.Images[index];
		}

		public void Initialize(bool canEditName, bool canEditDescription)
		{
			nameBox.ReadOnly = !canEditName;
			descriptionBox.ReadOnly = !canEditDescription;
			// Filling Name and Description has already enabled Apply through TextChanged, so it is
			// switched off here.
			applyButton.Enabled = false;
		}

		public void SetEditFocus()
		{
			nameBox.Focus();
			nameBox.SelectAll();
		}

		/// <summary>
		/// Hides the fields that only a user with more than Show permission may see.
		/// </summary>
		public void HideAdditionalFields()
		{
			foreach (Control field in new Control[] { createdByLabel, modifiedByLabel, descriptionBox })
			{
				field.Visible = false;
				// Column 0 of the field's row holds its caption, so the caption is hidden with the
				// field.
				table.GetControlFromPosition(0, table.GetRow(field)).Visible = false;
			}
		}

		public void AdditionalProperties(string currentUser, string description, long size, string createdByUser, string modifiedByUser)
		{
			UseWaitCursor = false;
			userLabel.Text = currentUser;
			// The Description setter triggers OnEdited, so Apply's state is kept and restored;
			// data arriving late does not count as a user edit.
			bool edited = applyButton.Enabled;
			Description = description;
			applyButton.Enabled = edited;
			// An empty size row stays empty; only a row already filled gets the formatted size.
			if (sizeLabel.Text != "") sizeLabel.Text = PropertiesFormatUtils.FormatSize(size);
			createdByLabel.Text = createdByUser;
			modifiedByLabel.Text = modifiedByUser;
		}

		public void AdditionalPropertiesError(Exception e, bool isFolder)
		{
			UseWaitCursor = false;
			loadErrorHandler(string.Format("Unable to load the {0} properties.", isFolder ? "folder" : "file"), e);
		}

		/// <summary>
		/// Brings the dialog back from the task bar before a window it owns is shown.
		/// </summary>
		public void RestoreWindow()
		{
			if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
			Activate();
		}

		public void ShowError(string message, Exception e)
		{
			NORSALIO.Common.Show.Error(this, NORSALIO.Common.Show.FormatMessage(message, e));
		}

		/// <summary>
		/// Hands a changed name or description to the change handler; returns false when a part
		/// could not be saved.
		/// </summary>
		private bool SaveChanges()
		{
			PropertiesChangeArgs args = new PropertiesChangeArgs();
			args.OldName = savedName;
			args.NewName = nameBox.Text;
			args.OldDescription = savedDescription;
			args.NewDescription = descriptionBox.Text;
			// Nothing changed, e.g. a name retyped to its old value, counts as saved and the
			// handler is not called.
			if (args.NewName.Equals(args.OldName) && args.NewDescription.Equals(args.OldDescription)) return true;
			changeHandler(args);
			// The handler may dispose the dialog; then no field is touched and OK does not call
			// Close.
			if (IsDisposed) return false;
			if (!args.ErrorUpdateName) savedName = args.NewName;
			if (!args.ErrorUpdateDescription) savedDescription = args.NewDescription;
			// Apply stays enabled while any part failed. If the name is saved but the description
			// fails, savedName takes the new name, Apply stays on, and false keeps OK from
			// closing.
			applyButton.Enabled = args.ErrorUpdateName || args.ErrorUpdateDescription;
			return !applyButton.Enabled;
		}

		private void OnEdited(object sender, EventArgs e)
		{
			applyButton.Enabled = true;
		}

		private void AddRow(string caption, Control field)
		{
			Label captionLabel = new Label();
			captionLabel.Text = caption;
			captionLabel.AutoSize = true;
			field.Dock = DockStyle.Fill;
			// RowCount is the index of the next free row; it is raised after both cells are
			// placed.
			table.Controls.Add(captionLabel, 0, table.RowCount);
			table.Controls.Add(field, 1, table.RowCount);
			table.RowCount++;
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			table.Dock = DockStyle.Fill;
			table.Padding = new Padding(8);
			table.AutoScroll = true;

			iconBox.Size = new Size(32, 32);
			iconBox.SizeMode = PictureBoxSizeMode.CenterImage;
			table.Controls.Add(iconBox, 0, 0);
			table.Controls.Add(nameBox, 1, 0);
			nameBox.Dock = DockStyle.Fill;
			table.RowCount = 1;
			descriptionBox.Multiline = true;
			descriptionBox.Height = 60;
			AddRow("Description:", descriptionBox);
			AddRow("Type:", typeLabel);
			AddRow("Location:", locationLabel);
			AddRow("Size:", sizeLabel);
			AddRow("Created:", createdLabel);
			AddRow("Created by:", createdByLabel);
			AddRow("Modified:", modifiedLabel);
			AddRow("Modified by:", modifiedByLabel);
			AddRow("User:", userLabel);

			// The permissions row (caption, summary, details button) is one panel, which a file's
			// properties hide.
			Label permissionsCaption = new Label();
			permissionsCaption.Text = "Permissions:";
			permissionsCaption.AutoSize = true;
			permissionsLabel.AutoSize = true;
			permissionsLabel.Location = new Point(110, 0);
			permissionDetailsButton.Text = "Permission &Details...";
			permissionDetailsButton.AutoSize = true;
			permissionDetailsButton.Location = new Point(110, 20);
			permissionsPanel.Height = 52;
			permissionsPanel.Dock = DockStyle.Fill;
			permissionsPanel.Controls.AddRange(new Control[] { permissionsCaption, permissionsLabel, permissionDetailsButton });
			table.Controls.Add(permissionsPanel, 0, table.RowCount);
			table.SetColumnSpan(permissionsPanel, 2);
			table.RowCount++;
			transactionLogButton.Text = "Transaction &Log...";
			transactionLogButton.AutoSize = true;
			FlowLayoutPanel detailButtons = new FlowLayoutPanel();
			detailButtons.AutoSize = true;
			detailButtons.Controls.Add(transactionLogButton);
			table.Controls.Add(detailButtons, 1, table.RowCount);
			table.RowCount++;

			okButton.Text = "OK";
			cancelButton.Text = "Cancel";
			applyButton.Text = "&Apply";
			okButton.Click += delegate { if (SaveChanges() && !IsDisposed) Close(); };
			cancelButton.Click += delegate { Close(); };
			applyButton.Click += delegate { SaveChanges(); };
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 36;
			buttons.Controls.Add(applyButton);
			buttons.Controls.Add(cancelButton);
			buttons.Controls.Add(okButton);

			nameBox.TextChanged += OnEdited;
			descriptionBox.TextChanged += OnEdited;

			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(380, 460);
			Controls.Add(table);
			Controls.Add(buttons);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
		}
	}
}
