using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;

namespace NORSALIO.Outlook.MyDistrib
{
	/// <summary>
	/// Encapsulates specialized services required by preview pane list.
	/// </summary>
	public interface IPreviewPaneListViewHelper
	{
		/// <summary>
		/// Creates list view items that represents passed attachments.
		/// </summary>
		/// <param name="attachments">Attachments a list view items should be created for.</param>
		/// <param name="il">Image adapter used to obtain images for list items.</param>
		/// <returns>List of list view items each representing one attachment.</returns>
		IList<ListViewItem> CreateListViewItems(IList<IAttachment> attachments, IImageListAdapter il);
		
		/// <summary>
		/// Creates list view items that represents passed NORSALIO recipients.
		/// </summary>
		/// <param name="recipients">Recipients a list view items should be created for.</param>
		/// <param name="expirationType">Distribution expiration type.</param>
		/// <returns>List of list view items each representing recipient.</returns>
		IList<ListViewItem> CreateListViewItems(IList<NORSALIO.WS.NORSALIORecipientData> recipients, NORSALIO.Distribution.DistributionExpirationType expirationType);
	}
}
