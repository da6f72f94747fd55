/*
 * Supplies the ascending or descending sort-arrow icon from the assembly's resources, cached in
 * the image list under one key per sort order.
 */
using System.Windows.Forms;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using System.Drawing;
using System.Resources;

namespace NORSALIO.Common.GUI.IconExtractors
{
    public class SortingIconExtractor : BaseIconExtractor
    {
        private const string ICON_PREFIX = "{9AD8DC49-5A48-4423-AA53-D822E092349C}";
        private SortOrder order;

        static Icon ascIcon = null;
        static Icon descIcon = null;

        /// <summary>
        /// Loads both icons once per type, so every instance returns these same Icon objects.
        /// </summary>
        static SortingIconExtractor()
        {
            ResourceManager mng = new ResourceManager("resources.icons", typeof(SortingIconExtractor).Assembly);
            ascIcon = (Icon) mng.GetObject("ascSortingIcon");
            descIcon = (Icon) mng.GetObject("descSortingIcon");
        }

        public SortingIconExtractor(SortOrder order, IImageListAdapter imageList)
            : base(imageList) {
            this.order = order;
        }

        protected override string IconName
        {
            // The key ends with the enum name, as in the prefix followed by Ascending.
            get { return ICON_PREFIX + order; }
        }

        protected override Icon CreateIcon(IImageListAdapter imageList)
        {
            // Any order other than Ascending, including None, gets the descending icon.
            return (order == SortOrder.Ascending) ? ascIcon : descIcon;
        }
    }
}
