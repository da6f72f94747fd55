/*
 * A Windows Forms user control that shows sent distributions in a details-mode ExtListView. The
 * constructor first builds the designer components, then loads each icon listed in
 * DistributionListIconKeys.ALL_ICONS from the "resources.distributionFolder" resources into the
 * image list. It then creates the view, binds the image list to it and defines its seven columns.
 * Assigning a controller hands it this view, and Refresh re-adjusts the columns after the base
 * refresh.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
	/// <summary>
	/// List of sent distributions.
	/// </summary>
	public class DistributionsList : UserControl
	{
		// These constants are used for populating the view
		public static int NUM_COLUMNS = 7;
		/// <summary>
		/// The sort-arrow indices point into the image list, so they depend on the order of
		/// ALL_ICONS: positions 3 and 4 must hold the up and down arrows.
		/// </summary>
		private static int UP_ICON_IDX = 3;
		private static int DOWN_ICON_IDX = 4;

		private ExtListView view;
		private ImageList imageList;
		private System.ComponentModel.IContainer components;
		private IDistributionsViewController controller;

		public DistributionsList()
		{
			// InitializeComponent must run first because it creates imageList, which both
			// InitImageList and CreateListView use.
			InitializeComponent();
			InitImageList();

			view = CreateListView();  
			InitListViewColumns(view);   
		}

		private void InitImageList()
		{
			IImageListAdapter list = DotNetImageList.Adapt(imageList);
			System.Resources.ResourceManager rm= new System.Resources.ResourceManager("resources.distributionFolder", GetType().Assembly);
			foreach(string iconId in DistributionListIconKeys.ALL_ICONS)
				AddIcon(list, rm, iconId);
		}

		private static void AddIcon(IImageListAdapter list, System.Resources.ResourceManager rm, string iconId)
		{
			// The resource object is cast to Icon, so an entry that exists but is not an Icon
			// throws here and stops construction.
			list.AddImage((Icon)rm.GetObject(iconId), iconId);
		}

		public IDistributionsViewController Controller
		{
			get{return controller;} set
			{
				// A null assignment is ignored, so the previous controller stays set and keeps the
				// view.
				if (value != null)
				{
					controller = value;
					controller.ListView = view;
				}
			}
		}
   
		private static void InitListViewColumns(ExtListView lv)
		{
			// The three 30-wide columns with empty headers sit at positions 0, 1 and 5, and only
			// they pass true; the four text columns pass false, -1 and 45.
			LvColumnDescription[] columnDescriptions = new LvColumnDescription[]
				{
				new LvColumnDescription(
				string.Empty,
				"Sort by Collection Status",
				HorizontalAlignment.Left,
				30f,
				true, 0),

				//for alert icons
				new LvColumnDescription(
				string.Empty,
				"Sort by Password Protection Status",
				HorizontalAlignment.Left,
				30f,
				true, 1),      
				

				new LvColumnDescription(
				"To",
				"Sort by To",
				HorizontalAlignment.Left,
				320,
				false,
				-1, 45),

				new LvColumnDescription(
				"Subject",
				"Sort by Subject",
				HorizontalAlignment.Left,
				180,
				false, 
				-1, 45),

				new LvColumnDescription(
				"Sent",
				"Sort by Sent Timestamp",
				HorizontalAlignment.Left,
				190,
				false, -1,45),              

				new LvColumnDescription(
				string.Empty,
				"Sort by Expiration Status",
				HorizontalAlignment.Left,
				30f,
				true, 2),      

				new LvColumnDescription(
				"Expires",
				"Sort by Expiration Timestamp",
				HorizontalAlignment.Left,
				190,
				false, -1, 45)
				};

			lv.CreateColumns(columnDescriptions);
		}
 
		private ExtListView CreateListView()
		{
			ExtListView view = new ExtListView();
			view.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			view.View = View.Details;
			view.Font = new Font("Tahoma", 8f);
			view.AscendingSortingIconIndex = UP_ICON_IDX;
			view.DescendingSortingIconIndex = DOWN_ICON_IDX;
			view.FullRowSelect = true;
			// Matching the control's current size, 488 by 176 from the designer, together with the
			// four-side anchor makes the view fill the control and follow later resizes.
			view.Width = this.Width;
			view.Height = this.Height;
			view.Location = new Point(0, 0);
			view.AutosizeColumns = true;
			view.HeaderStyle = ColumnHeaderStyle.Clickable;
			view.HideSelection = false;
			view.BorderStyle = BorderStyle.FixedSingle;
			view.ItemToolTip = new CustomFullRowToolTip();

			BindImageList.To(view, imageList, null);
			Controls.Add(view);
			return view;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public override void Refresh()
		{   
			base.Refresh();
			// Columns are re-adjusted on every refresh, after the base redraw.
			view.AdjustColumns();
		}

		#region Component Designer generated code
		private void InitializeComponent() 
		{
            this.components = new System.ComponentModel.Container();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // DistributionsList
            // 
            this.Name = "DistributionsList";
            this.Size = new System.Drawing.Size(488, 176);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
