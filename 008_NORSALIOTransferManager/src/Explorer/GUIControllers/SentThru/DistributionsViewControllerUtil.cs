/*
 * Fills and refreshes the list view rows that stand for sent distributions, and reselects rows
 * after the list changes. CreateListViewItems makes one new row per distribution and hands each to
 * UpdateItem, which is also called on existing rows. UpdateItem writes the text columns, picks an
 * icon key for each iconed column, stores the distribution in the row's Tag and sets the tooltip.
 * RestoreSelection matches rows to a saved selection by the distribution stored in each Tag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Distribution;
using NORSALIO.TransferManager.Distribution;
using NORSALIO.TransferManager.Distribution.Sorting;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
    /// <summary>
    /// Utility class.
    /// </summary>
    public class DistributionsViewControllerUtil : IDistributionsViewControllerUtil
    {
		#region constants

		private const string EXPIRED_UNCOLLECTED_DISTRO_TOOLTIP = "This distribution is expired and has not been collected by any recipient.";

		#endregion

		#region IDistributionsViewControllerUtil Members

		/// <summary>
		/// Creates ListViewItems from the specified list of distributions and given image list.
		/// </summary>
		public List<IconedListViewItem> CreateListViewItems(IList<ISentDistribution> distributions, IImageListAdapter imageList)
		{
            // The list is sized to the input count; an empty input gives an empty list.
            List<IconedListViewItem> items = new List<IconedListViewItem>(distributions.Count);
			IconedListViewItem target;
			foreach (ISentDistribution distribution in distributions)
			{
				target = new IconedListViewItem();
				// A new row has no Tag yet, so UpdateItem first creates its subitems before
				// filling them.
				UpdateItem(distribution, target, imageList);
				items.Add(target);
			}
			return items;
		}
		
        /// <summary>
        /// Updates the item with the specified distro and image list.
        /// </summary>
        public void UpdateItem(ISentDistribution distro, IconedListViewItem item, IImageListAdapter imageList)
		{
		    // Determine if the item has already been initialized
		    if (item.Tag == null) {
		        // Add subitems
		        item.SubItems.Add("");
		        // Runs only while Tag is null; Tag is set further down, so later updates of the
		        // same row reuse these subitems and never add more.
		        for (int i = 0; i < DistributionsList.NUM_COLUMNS; ++i) item.SubItems.Add("");
		    }
		    
		    item.SubItems[DistributionListViewColumnIds.SUBJECT_IDX].Text = distro.Subject;
		    // Dates are shown in local time with the "G" format, the general date plus long time
		    // pattern of the current culture.
		    item.SubItems[DistributionListViewColumnIds.SENT_IDX].Text = distro.DateSent.LocalTime.ToString("G");
		    item.SubItems[DistributionListViewColumnIds.EXPIRES_IDX].Text = distro.DateExpires.LocalTime.ToString("G");
		    item.SubItems[DistributionListViewColumnIds.TO_IDX].Text = GetRecipientsDesc(distro);		    
		    
		    UpdateIcons(distro, item, imageList);
		    
		    // Setting Tag marks the row as initialized for the check at the top and lets the
		    // controller and RestoreSelection read the distribution back from the row.
		    item.Tag = distro;

		    item.ToolTipText = GetToolTip(distro);
		}
		
		private static string GetToolTip(ISentDistribution distro)
		{
            // Only an expired distribution that no recipient collected gets text; otherwise the
            // empty string replaces any tooltip left from an earlier update.
            if (distro.IsExpired && !distro.Collected)
			{
				return EXPIRED_UNCOLLECTED_DISTRO_TOOLTIP;
			}
			return "";
		}

		/// <summary>
		/// Each value is used directly as the subitem index whose icon is set.
		/// </summary>
		private enum IconedColumn
		{
			Collected = 1,
			Password = 2,
			DateExpired = 6
		}
        
        private static void UpdateIcons(ISentDistribution distro, IconedListViewItem item, IImageListAdapter imageList)
        {
            int imageIndex;
            foreach (IconedColumn column in Enum.GetValues(typeof(IconedColumn)))
            {
                string key = GetIconKey(distro, column);
                // A column with no icon key gets index -1.
                imageIndex = key != null ? imageList.GetImageIndex(key) : -1;
                // Every iconed column is written on each call, so an icon from an earlier state is
                // overwritten when the distribution changes.
                item.SetSubItemIconIndex((int)column, imageIndex);
            }
        }
		
        private static string GetIconKey(ISentDistribution distro, IconedColumn column)
        {
            // This column always gets a key: collected wins over expired, and expired wins over
            // uncollected.
            if (column == IconedColumn.Collected)
            {
                if (distro.Collected)
                {
                    return DistributionListIconKeys.DIST_COLLECTED_ICON;
                }
                else if (distro.IsExpired)
                {
                    return DistributionListIconKeys.DIST_UNCOLLECTED_EXPIRED_ICON;
                }
                
                return DistributionListIconKeys.DIST_UNCOLLECTED_ICON;
            }
            
            // The password icon appears only when a password is set; null or empty gives no icon.
            if (column == IconedColumn.Password && !Is.NullOrEmpty(distro.Password)) 
            {
                return DistributionListIconKeys.DIST_PASSWORD_ICON;
            }
            
            if (column == IconedColumn.DateExpired && distro.IsExpired)
            {
                return DistributionListIconKeys.DIST_EXPIRED_ON_SERVER_ICON;
            }
            
            return null;
        }
        
        private static string GetRecipientsDesc(IDistributionInfo data)
        {
            // The separator is used only with two or more recipients. For "a" and "b" the builder
            // holds "a; b; " and Trim leaves "a; b;", keeping the last semicolon; one recipient
            // gives "a", none gives "".
            bool showExtra = data.Recipients.To.Count > 1;
            StringBuilder recips = new StringBuilder();
            foreach (NORSALIORecipientData recip in data.Recipients.To)
            {
                recips.Append(recip.Email).Append(showExtra ? ";" : "").Append(" ");
            }
            return recips.ToString().Trim();
        }
        
		/// <summary>
        /// Restores the selection and focus.
		/// </summary>
        public void RestoreSelection(IList<IconedListViewItem> allItems, IList<IconedListViewItem> selected)
		{
            // Get a hashtable of current distributions
            Dictionary<IDistributionInfo, IconedListViewItem> ht = new Dictionary<IDistributionInfo, IconedListViewItem>();
            // Keys use the equality of the stored distribution objects. Add throws if two selected
            // rows hold an equal distribution.
            foreach (IconedListViewItem item in selected)
            {
                IDistributionInfo distro = (IDistributionInfo)item.Tag;
                ht.Add(distro, item);
            }

		    // Restore selection.
            IconedListViewItem toRestore;
            foreach (IconedListViewItem item in allItems)
            {
                IDistributionInfo dist = (IDistributionInfo)item.Tag;
                // Rows with no match are left as they are, so this only adds selection and never
                // clears it.
                if (ht.ContainsKey(dist))
                {
                    toRestore = item;
                    toRestore.Selected = true;
                    // Every matching row is also set focused, one after another.
                    toRestore.Focused = true;
                } 
            }
		}

		#endregion
	}
}
