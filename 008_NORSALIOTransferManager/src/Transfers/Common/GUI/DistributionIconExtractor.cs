/*
 * Loads an icon for an image list from an embedded resource named "resources.<iconName>.ico", at
 * the image list's image size. The cache name exposed through IconName is the same icon name
 * behind a fixed static prefix.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
    internal class DistributionIconExtractor: BaseIconExtractor
    {
        private string iconName;
        private static string prefix = "{08AE5654-37C1-48ee-8D63-5026213E5E90}";

        public DistributionIconExtractor(string iconName, IImageListAdapter imageList):
            base(imageList)
        {
            this.iconName = iconName;
        }
        
        protected override string IconName
        {
            get { return prefix + iconName; }
        }

        protected override Icon CreateIcon(IImageListAdapter imageList)
        {
            // The resource stream is disposed when the using block ends, after the Icon has been
            // built from it.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("resources."+iconName+".ico"))
            {
                return new Icon(stream, imageList.GetImageSize());
            }
        }
    }
}
