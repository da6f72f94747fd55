/*
 * Resolves a file-system folder's system image-list index from its key. The drawn icon is cached
 * under a folder prefix plus that index, so folders with the same shell icon share one entry.
 */
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Platform;
using System.Drawing;
using NORSALIO.Browser.Model.Utils;

namespace NORSALIO.Common.GUI.IconExtractors
{
    public class FolderIconExtractor : BaseIconExtractor
    {
        private const string FOLDERS_PREFIX = "{4C5B2CFC-61B4-4d78-86EB-CEBDB8E4072E}";
        private string iconName;
        private int iconIndex;

        public FolderIconExtractor(FSFolder folder, IImageListAdapter imageList) : this(folder.Key, imageList) {}

        public FolderIconExtractor(FSObjectKey key, IImageListAdapter imageList)
            : base(imageList) {
                // Only SYSICONINDEX is requested, with no size flag; CreateIcon still draws from
                // the system list that matches the adapter's image size.
                NORSALIO.Platform.ShellDll.SHFILEINFO info = FSUtils.GetShellItemInfo(key, NORSALIO.Platform.ShellDll.SHGFI.SYSICONINDEX);
                iconIndex = info.iIcon;
                iconName = FOLDERS_PREFIX + iconIndex;
        }

        protected override string IconName
        {
            get { return iconName; }
        }

        protected override Icon CreateIcon(IImageListAdapter imageList)
        {
            return IconExtractorUtil.GetSystemIcon(iconIndex, imageList.GetImageSize(), imageList.TransparentColor);
        }
    }
}
