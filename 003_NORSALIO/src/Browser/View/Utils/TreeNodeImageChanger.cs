/*
 * Picks a folder node's icon and applies it. An extractor built for the node's folder and image
 * list yields an index, and that index is used for both the normal and the selected image. The
 * error type uses an error icon loaded once from the assembly's resources; every other type uses
 * the extractor's default icon.
 */
using System.Drawing;
using NORSALIO.Browser.Model;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;

namespace NORSALIO.Browser.View.Utils
{
	/// <summary>
	/// Class responsible for changing images associated with specific 
	/// <c>TreeNodes</c> in the <c>Explorer</c> folders tree view.
	/// </summary>
	public class TreeNodeImageChanger
	{
		private IIconExtractorFactory iconFactory;
		private Icon errorIcon;

		public TreeNodeImageChanger(IIconExtractorFactory iconFactory)
		{
			this.iconFactory = iconFactory;

			System.Resources.ResourceManager resources = new System.Resources.ResourceManager("resources.icons", GetType().Assembly);
			errorIcon = (Icon) resources.GetObject("errorIcon"); 
		}

		public void SetImage(IControlItem node, FolderImageType imageType, IImageListAdapter imageListAdapter)
		{
			// The cast throws if the entry is not a folder; a null entry returns without changing
			// the node.
			IFolder folder = (IFolder) node.ModelEntry;

			if(folder == null)
				return;

			IIconExtractor extractor = iconFactory.CreateExtractor(folder, imageListAdapter);

			int iconIndex = GetIconIndex(extractor, imageType);
			node.ImageIndex = iconIndex;
			node.SelectedImageIndex = iconIndex;
		}

		private int GetIconIndex(IIconExtractor extractor, FolderImageType imageType)
		{
			// Only ERROR has its own case; every other value falls through to the default icon.
			switch(imageType)
			{
				case FolderImageType.ERROR:
					return extractor.ExtractIcon("error", errorIcon);
			}
			return extractor.ExtractIcon();
		}
	}
}
