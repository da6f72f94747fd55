/*
 * Supplies the icon for a THRU folder from embedded resources, choosing the opened or closed
 * resource set once in the constructor. The folder type number is converted to a FileFolderType
 * enum name. That name serves both as the resource key in CreateIcon and as part of IconName.
 */
using System.Resources;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common.Utils;
using NORSALIO.Common;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace NORSALIO.Common.GUI.IconExtractors
{
	public class THRUFolderIconExtractor : BaseIconExtractor
	{
		private static ResourceManager stdIcons = new ResourceManager(@"resources.browserIcons", typeof (THRUFolderIconExtractor).Assembly);
        private static ResourceManager openedIcons = new ResourceManager(@"resources.browserOpenedIcons", typeof (THRUFolderIconExtractor).Assembly);

		public THRUFolderIconExtractor(THRUFolder folder, IImageListAdapter imageList, bool useOpenedIcons)
			: this((int) folder.Data.FolderType, imageList, useOpenedIcons)
		{}

		public THRUFolderIconExtractor(int folderType, IImageListAdapter imageList, bool useOpenedIcons)
			: base(imageList)
		{
			icons = useOpenedIcons ? openedIcons : stdIcons;
			opened = useOpenedIcons;
			folderName = GetFolderName(folderType);
		}

		private string GetFolderName(int folderType)
		{
            // Type 6 is looked up under the enum name of type 2, so both types share one icon.
            if (folderType == ROOT_HOME) {
                folderType = 2;
            }
			// Enum.GetName returns null for a value the enum does not define.
			return Enum.GetName(typeof (FileFolderType), folderType);			
		}

		private const string THRU_FOLDER_PREFIX = "{6C5E9A1C-4CB3-4fa5-B37E-F3CE452D4661}";
        private const int ROOT_HOME = 6;

		protected override string IconName {
			// The suffix keeps the opened and closed variants of one folder type under different
			// names.
			get { return THRU_FOLDER_PREFIX + folderName + (opened ? "opened" : "closed"); }
		}

        private ResourceManager icons;
		private string folderName;
		private bool opened;

		protected override Icon CreateIcon(IImageListAdapter imageList)
		{
            using (Icon icon = (Icon)icons.GetObject(folderName)) {
                // Makes a copy at the image list's size, taking the closest size stored in the
                // resource icon. The using block disposes the loaded resource icon.
                return new Icon(icon, imageList.GetImageSize());
            }
		}
	}
}
