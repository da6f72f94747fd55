using NORSALIO.Common.Distribution;
using NORSALIO.Common.Utils;
using NORSALIO.Common;
using NORSALIO.Outlook.Common;

namespace NORSALIO.Outlook.Main.Form.Attachment
{
	/// <summary>
	/// The attachments list on the THRU form: the form's list view (AttachmentsList), its context
	/// menu and the layout, which waits for a burst of additions to end.
	/// </summary>
	public partial class AttachmentsView
	{
		private const int LAYOUT_DELAY = 100;

		public AttachmentsView(MSForms.UserForm userForm, MSForms.Controls formControls, IAXListViewHolder listViewAdapter, ISafeCall safe, IOutlookUtils outlookUtils)
		{
			this.userForm = userForm;
			this.formControls = formControls;
			this.listViewAdapter = listViewAdapter;
			this.safe = safe;
			this.outlookUtils = outlookUtils;
			iconsFactory = new AttachmentIconExtractorFactory();
			layoutManager = new LVLayoutManager();
			layoutTimer = new OneShotTimer(LAYOUT_DELAY);
			layoutTimer.Tick += Layout;
			menuItems = new AttachmentsMenuTracker();
			SetupContextMenuTemplate();
			InitAttachmentsListView();
		}

		/// <summary>
		/// Stops following the model and the list view; the form's controls belong to the form.
		/// </summary>
		public void Dispose()
		{
			if (model != null)
			{
				model.Added -= AddAttachments;
				model.Removed -= RemoveAttachments;
				model = null;
			}
			layoutTimer.Tick -= Layout;
			layoutTimer.Dispose();
			ListView.KeyDown -= KeyPressed;
			ListView.KeyUp -= KeyPressed;
			ListView.ItemActivate -= ItemActivated;
			ListView.ContextMenu.Popup -= OnContextMenuPopup;
			ListView.SelectedIndexChanged -= OnSelectionChanged;
		}
	}
}
