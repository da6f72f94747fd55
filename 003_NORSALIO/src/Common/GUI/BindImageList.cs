/*
 * Attaches image lists to a ListView, TreeView or IconComboBox and keeps each list's
 * TransparentColor equal to the control's background colour. The colour is set once when the list
 * is bound and again from a BackColorChanged handler, so images keep blending in after the
 * background changes.
 */
using System.Windows.Forms;
using vbAccelerator.Components.Controls;

namespace NORSALIO.Common.GUI
{
	public class BindImageList
	{
		public static void To(ListView view, ImageList smallImageList, ImageList largeImageList)
		{
			// A list that is null is skipped, and the matching view property is left untouched.
			if (smallImageList != null) {
				view.SmallImageList = smallImageList;
				smallImageList.TransparentColor = view.BackColor;
				view.BackColorChanged += delegate { smallImageList.TransparentColor = view.BackColor; };
			}
			if (largeImageList != null) {
				view.LargeImageList = largeImageList;
				largeImageList.TransparentColor = view.BackColor;
				view.BackColorChanged += delegate { largeImageList.TransparentColor = view.BackColor; };
			}
		}

		public static void To(TreeView view, ImageList imageList)
		{
			view.ImageList = imageList;
			imageList.TransparentColor = view.BackColor;
			view.BackColorChanged += delegate { imageList.TransparentColor = view.BackColor; };
		}

		public static void To(IconComboBox comboBox, ImageList imageList)
		{
			comboBox.ImageList = imageList;
			imageList.TransparentColor = comboBox.BackColor;
			comboBox.BackColorChanged += delegate { imageList.TransparentColor = comboBox.BackColor; };
		}
	}
}
