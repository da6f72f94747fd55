/*
 * Looks up a file's index in the system image list through SHGetFileInfo. That index serves both
 * as the cache key and as the image to draw, so files that share a system icon share one
 * image-list entry.
 */
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using System.Drawing;
using NORSALIO.Platform;
using NORSALIO.Common.Utils;
using NORSALIO.Common.CollectionUtils;
using System.IO;

namespace NORSALIO.Common.GUI.IconExtractors
{
    public class FileIconExtractor : BaseIconExtractor
    {
		/// <summary>
		/// The key prefix for file icons differs from the folder extractor's prefix, so equal
		/// system indexes do not collide between the two.
		/// </summary>
		const string NO_EXT_PREFIX = "{8CBEE416-535E-46ad-ABF6-02AFCD59FC24}";
        const int FILE_ATTRIBUTE_NORMAL = 0x80;

        private string iconName;
        private int iconIndex;

        public FileIconExtractor(string fileName, IImageListAdapter imageList)
            : base(imageList)
        {
            // A 32-pixel-wide image list requests large-icon indexes; any other width requests
            // small ones.
            iconIndex = GetIconInfo(fileName, imageList.GetImageSize().Width == 32).iIcon;
            // An index of 5 yields the key NO_EXT_PREFIX followed by 5.
            iconName = NO_EXT_PREFIX + iconIndex;
        }
        protected override string IconName
        {
            get { return iconName; }
        }

        protected override Icon CreateIcon(IImageListAdapter imageList)
        {
            return IconExtractorUtil.GetSystemIcon(iconIndex, imageList.GetImageSize(), imageList.TransparentColor);
        }

        private static ShellDll.SHFILEINFO GetIconInfo(string fileName, bool largeIcon)
        {
            ShellDll.SHFILEINFO info = new ShellDll.SHFILEINFO();
            ShellDll.SHGFI flags = ShellDll.SHGFI.SYSICONINDEX;
            flags |= (largeIcon ? ShellDll.SHGFI.LARGEICON : ShellDll.SHGFI.SMALLICON);
            // A null or empty name, or one that is not an existing file, is resolved from the name
            // alone with normal-file attributes, so it still gets an icon.
            if (FileDoesNotExists(fileName)) {
                flags |= ShellDll.SHGFI.USEFILEATTRIBUTES;
            }

            Native.SystemCall(delegate() { return ShellDll.SHGetFileInfo(fileName, FILE_ATTRIBUTE_NORMAL, ref info, ShellDll.CB_FILE_INFO, flags); });
            return info;
        }

        private static bool FileDoesNotExists(string name)
        {
            return !Is.NullOrEmpty(name) ? !File.Exists(name) : true;
        }
    }
}
