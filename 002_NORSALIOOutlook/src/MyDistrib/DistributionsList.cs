/*
 * Shows the sent distributions as a details list inside a WinForms user control that holds one
 * extended list view. The constructor first loads every key of ICONS into a 16x16, 32-bit image
 * list. It then looks up the sort arrows and column header icons in that list by key, so the icons
 * must be loaded before the columns are built. Setting Controller hands the inner view to the
 * controller, which fills the rows. Refresh also re-adjusts the columns, and disposing releases
 * the image list.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Outlook.MyDistrib.Sorting;

namespace NORSALIO.Outlook.MyDistrib
{
	/// <summary>
	/// List of sent distributions on the distribution folder: one row per distribution, the columns
	/// of DistributionListViewColumnIds (sub-item 0 is an empty column of width 0).
	/// </summary>
	public class DistributionsList : UserControl
	{
		/// <summary>
		/// The columns run from index 0 to EXPIRES_IDX, so their count is EXPIRES_IDX + 1.
		/// UpdateItem pads each row with sub-items up to this count before writing cells by index.
		/// </summary>
		public const int NUM_COLUMNS = DistributionListViewColumnIds.EXPIRES_IDX + 1;

		/// <summary>
		/// Keys of the icons in resources.distributionFolder: the column headers' icons, the sort
		/// arrows, then the distributions' states (the rows' icons).
		/// </summary>
		public static readonly string[] ICONS = { "collected_column", "modified_locally_column", "locked_column", "expired_column",
			"up", "down", "Collected", "UnCollected", "UnCollectedExpired", "Modified", "Locked", "Expired", "ExpiredLocally" };

		private readonly ExtListView view = new ExtListView();
		private readonly ImageList imageList = new ImageList();
		private IDistributionViewController controller;

		public DistributionsList()
		{
			// Set before any icon is added, so every icon goes into the list at 16x16 and 32-bit
			// depth.
			imageList.ColorDepth = ColorDepth.Depth32Bit;
			imageList.ImageSize = new Size(16, 16);
			IImageListAdapter icons = DotNetImageList.Adapt(imageList);
			// The resources are read from this control's own assembly, and each entry is cast to
			// Icon, so every key of ICONS must name an icon resource.
			ResourceManager rm = new ResourceManager("resources.distributionFolder", GetType().Assembly);
			foreach (string key in ICONS)
				icons.AddImage((Icon)rm.GetObject(key), key);

			view.Dock = DockStyle.Fill;
			view.View = View.Details;
			view.Font = new Font("Tahoma", 8f);
			// Icon indexes are looked up by key after loading, so changing the order of ICONS does
			// not break them.
			view.AscendingSortingIconIndex = icons.GetImageIndex("up");
			view.DescendingSortingIconIndex = icons.GetImageIndex("down");
			view.FullRowSelect = true;
			view.AutosizeColumns = true;
			view.HeaderStyle = ColumnHeaderStyle.Clickable;
			view.HideSelection = false;
			view.ItemToolTip = new CustomFullRowToolTip();
			BindImageList.To(view, imageList, null);
			// The order of these entries must match DistributionListViewColumnIds, because
			// UpdateItem writes texts and icons by those indexes. Index 0 is the hidden column, 1
			// to 3 and 7 are state icon columns whose headers carry an icon, and 4, 5, 6 and 8 are
			// the text columns. An icon index of -1 leaves a header without an icon.
			view.CreateColumns(new LvColumnDescription[] {
				new LvColumnDescription(string.Empty, string.Empty, HorizontalAlignment.Left, 0f, true, -1),
				new LvColumnDescription(string.Empty, "Sort by Collection Status", HorizontalAlignment.Left, 30f, true, icons.GetImageIndex("collected_column")),
				new LvColumnDescription(string.Empty, "Sort by Local Modifications", HorizontalAlignment.Left, 30f, true, icons.GetImageIndex("modified_locally_column")),
				new LvColumnDescription(string.Empty, "Sort by Password Protection Status", HorizontalAlignment.Left, 30f, true, icons.GetImageIndex("locked_column")),
				new LvColumnDescription("To", "Sort by To", HorizontalAlignment.Left, 320, false, -1, 45),
				new LvColumnDescription("Subject", "Sort by Subject", HorizontalAlignment.Left, 180, false, -1, 45),
				new LvColumnDescription("Sent", "Sort by Sent Timestamp", HorizontalAlignment.Left, 190, false, -1, 45),
				new LvColumnDescription(string.Empty, "Sort by Expiration Status", HorizontalAlignment.Left, 30f, true, icons.GetImageIndex("expired_column")),
				new LvColumnDescription("Expires", "Sort by Expiration Timestamp", HorizontalAlignment.Left, 190, false, -1, 45) });
			Controls.Add(view);
		}

		/// <summary>
		/// The controller gets the list's view; a null is ignored.
		/// </summary>
		public IDistributionViewController Controller
		{
			get { return controller; }
			set
			{
				if (value == null) return;
				controller = value;
				// The controller works on the inner ExtListView itself, not on this control.
				controller.ListView = view;
			}
		}

		public override void Refresh()
		{
			base.Refresh();
			view.AdjustColumns();
		}

		protected override void Dispose(bool disposing)
		{
			// The image list is owned here and released only on explicit disposal. The view sits
			// in Controls, so base.Dispose disposes it.
			if (disposing) imageList.Dispose();
			base.Dispose(disposing);
		}
	}
}
