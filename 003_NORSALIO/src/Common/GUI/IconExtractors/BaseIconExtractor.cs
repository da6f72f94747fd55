/*
 * Adds an icon to a shared image list at most once per name and returns its index. Subclasses
 * supply the name and the way the icon is built. A second variant stores the icon with an overlay
 * drawn on top, under a combined name.
 */
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using System.Drawing;

namespace NORSALIO.Common.GUI.IconExtractors
{
    public abstract class BaseIconExtractor : IIconExtractor
    {
        private IImageListAdapter imageList = null;

        protected abstract string IconName { get; }

        protected BaseIconExtractor(IImageListAdapter imageList)
        {
            this.imageList = imageList;
        }

        protected abstract Icon CreateIcon(IImageListAdapter imageList);

        public int ExtractIcon(string overlayName, Icon overlayIcon)
        {
            // The key is IconName, a dot and overlayName, so each overlay gets its own entry
            // beside the plain icon.
            string name = GetMultiName(overlayName);
            if (!imageList.ContainsImage(name)) {
                Icon sysIcon = GetIcon();
                Icon overlayedIcon = IconExtractorUtil.OverlayIcons(sysIcon, overlayIcon);
                imageList.AddImage(overlayedIcon, name);
            }
            return imageList.GetImageIndex(name);
        }

        private string GetMultiName(string overlayName)
        {
            return IconName + "." + overlayName;
        }

        public int ExtractIcon()
        {
            // CreateIcon runs only on a miss, so a repeated call costs only a lookup.
            if (!imageList.ContainsImage(IconName)) {
                Icon sysIcon = GetIcon();
                imageList.AddImage(sysIcon, IconName);
            }
            return imageList.GetImageIndex(IconName);
        }

        private Icon GetIcon()
        {
            return CreateIcon(imageList);
        }
    }
}
